/*
 * Plays one browser against the site for the tests. Get and the post methods all send through one
 * HttpClient whose cookie container keeps the session. Send records the final URL and HTML in Url
 * and Page. Submit, PostBack and Upload all go through Post, which rebuilds the first form on Page
 * as a browser would post it, so a page must be loaded before any post. Target, Inputs, PageTo and
 * Text read Page to find what to post or check next. Tests run one at a time, as the assembly
 * attribute sets.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Portal.Tests;

// One visitor: a cookie jar, the page last opened, and its form posted back as a browser would.
public class Browser
{
	/// <summary>
	/// SITE_URL should end with a slash. Otherwise new Uri(Site, path) replaces its last segment
	/// instead of appending to it.
	/// </summary>
	public static readonly Uri Site = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/");
	/// <summary>
	/// HttpClientHandler follows redirects by default, so Url ends on the last page of a redirect
	/// chain, which many tests assert.
	/// </summary>
	readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { Timeout = TimeSpan.FromSeconds(90) };
	public string Page = "";
	public Uri Url = Site;

	public Task<string> Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, new Uri(Site, path)));

	// the form's fields as rendered, then the given ones, and the button pressed (an ImageButton posts name.x and name.y)
	public Task<string> Submit(string button, params (string, string)[] fields) => Post(button, "", fields, null);

	// a DataGrid or LinkButton command: __doPostBack('target','')
	public Task<string> PostBack(string target, params (string, string)[] fields) => Post(null, target, fields, null);

	public Task<string> Upload(string button, (string, string, byte[])[] files, params (string, string)[] fields) => Post(button, "", fields, files);

	/// <summary>
	/// Matches a __doPostBack href whose quotes are written as ' or &amp;#39; and whose second
	/// argument is empty, capturing the target. The pattern ends at the link's closing &gt;, so the
	/// label can follow.
	/// </summary>
	const string PostBackLink = @"__doPostBack\((?:'|&#39;)([^'&]+)(?:'|&#39;),(?:'|&#39;){2}\)""[^>]*>";

	// the __doPostBack target of the link labelled so in the row that holds rowText
	public string Target(string rowText, string label)
	{
		// A row runs from a <tr> to the next </tr>. The first row holding both rowText and the
		// labelled link wins; if there is none, the test fails and shows the whole page.
		foreach (Match row in Regex.Matches(Page, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline))
		{
			var m = Regex.Match(row.Value, PostBackLink + label + "<");
			if (row.Value.Contains(rowText) && m.Success) return m.Groups[1].Value;
		}
		throw new Xunit.Sdk.XunitException("no " + label + " in a row with " + rowText + "\n" + Page);
	}

	// the names of the text boxes in the row that holds rowText (a grid row in edit mode)
	public string[] Inputs(string rowText) =>
		Regex.Matches(Page, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).First(r => r.Value.Contains(rowText) && r.Value.Contains("type=\"text\""))
			.Value.Split("<input").Skip(1).Select(i => Attr(" " + i, "name")).ToArray();

	// a grid's next-page link until the page shows text
	public async Task<string> PageTo(string text)
	{
		while (!Page.Contains(text))
		{
			// &gt; is the pager's next-page link. If the text is still missing when no such link
			// is left, the assert fails.
			var next = Regex.Match(Page, PostBackLink + "&gt;<");
			Assert.True(next.Success, text + " is on no page");
			await PostBack(next.Groups[1].Value);
		}
		return Page;
	}

	// the text of the element with this id
	public string Text(string id) => WebUtility.HtmlDecode(Regex.Match(Page, @"id=""" + id + @"""[^>]*>([^<]*)<").Groups[1].Value);

	async Task<string> Post(string button, string target, (string, string)[] fields, (string, string, byte[])[] files)
	{
		// Only the first form on the page is posted. Its action is HTML-decoded and resolved
		// against the current Url.
		var form = Regex.Match(Page, @"<form[^>]*>.*?</form>", RegexOptions.Singleline | RegexOptions.IgnoreCase).Value;
		var action = Regex.Match(form, @"action=""([^""]*)""").Groups[1].Value;
		var values = new List<KeyValuePair<string, string>>();
		var fileInputs = new List<string>();
		foreach (Match m in Regex.Matches(form, @"<input[^>]*>|<select[^>]*>.*?</select>|<textarea[^>]*>.*?</textarea>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
		{
			string name = Attr(m.Value, "name"), type = Attr(m.Value, "type") ?? "text";
			if (name == null) continue;
			if (m.Value.StartsWith("<select"))
			{
				var options = Regex.Matches(m.Value, @"<option([^>]*)>([^<]*)");
				// A select posts its selected option, or else its first option, using the value
				// attribute or, if that is missing, the option's text.
				var chosen = options.FirstOrDefault(o => o.Groups[1].Value.Contains("selected")) ?? options.FirstOrDefault();
				if (chosen != null) values.Add(new(name, WebUtility.HtmlDecode(Attr(chosen.Value, "value") ?? chosen.Groups[2].Value)));
			}
			else if (m.Value.StartsWith("<textarea"))
				values.Add(new(name, WebUtility.HtmlDecode(Regex.Match(m.Value, @">(?:\r?\n)?(.*)</textarea>", RegexOptions.Singleline).Groups[1].Value)));
			else if (type == "file") fileInputs.Add(name);
			else if (type == "image" && name == button) { values.Add(new(name + ".x", "5")); values.Add(new(name + ".y", "5")); }
			else if (type == "submit" && name == button) values.Add(new(name, Attr(m.Value, "value") ?? ""));
			else if ((type == "checkbox" || type == "radio") ? m.Value.Contains("checked") : type != "submit" && type != "image" && type != "button")
				values.Add(new(name, Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : "")));
		}
		// Each given field replaces every rendered field of that name and is added at the end.
		foreach (var (name, value) in fields)
		{
			values.RemoveAll(v => v.Key == name);
			values.Add(new(name, value));
		}
		// __EVENTTARGET carries the PostBack target, or is empty for a button press.
		values.RemoveAll(v => v.Key == "__EVENTTARGET");
		values.Add(new("__EVENTTARGET", target));
		HttpContent body;
		// In a multipart form, a file input with no matching entry in files is still sent, with
		// empty content and an empty file name.
		if (Regex.IsMatch(form, "multipart/form-data", RegexOptions.IgnoreCase))
		{
			var parts = new MultipartFormDataContent();
			foreach (var v in values) parts.Add(new StringContent(v.Value), v.Key);
			foreach (var input in fileInputs)
			{
				var file = files?.FirstOrDefault(f => f.Item1 == input);
				var content = new ByteArrayContent(file?.Item3 ?? Array.Empty<byte>());
				content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
				content.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"" + input + "\"", FileName = "\"" + (file?.Item2 ?? "") + "\"" };
				parts.Add(content);
			}
			body = parts;
		}
		else body = new FormUrlEncodedContent(values);
		return await Send(new HttpRequestMessage(HttpMethod.Post, new Uri(Url, WebUtility.HtmlDecode(action))) { Content = body });
	}

	static string Attr(string tag, string name)
	{
		var m = Regex.Match(tag, @"\s" + name + @"=""([^""]*)""", RegexOptions.IgnoreCase);
		return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
	}

	async Task<string> Send(HttpRequestMessage request)
	{
		var response = await http.SendAsync(request);
		// After redirects, RequestMessage.RequestUri is the final address.
		Url = response.RequestMessage.RequestUri;
		Page = await response.Content.ReadAsStringAsync();
		// Page and Url are set before this check, so a failed status still leaves the error page
		// readable in the assert message.
		Assert.True(response.IsSuccessStatusCode, (int)response.StatusCode + " at " + Url + "\n" + Page);
		return Page;
	}
}

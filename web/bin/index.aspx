<%@ Page language="c#" Inherits="VipMessaging.homepage" %>

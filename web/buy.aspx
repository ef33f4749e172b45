<%@ Page language="c#" Inherits="VipMessaging.buy" %>

<%@ Application Inherits="DallaDex.Management.Global" Language="C#" %>

<%@ WebService Language="C#" Class="Ralmeno.WebService.DocAveWebService, Ralmeno" %>

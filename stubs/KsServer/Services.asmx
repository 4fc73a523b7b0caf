<%@ WebService Language="C#" Class="KsServer.Services, KsServer" %>

<%@ WebService Language="C#" Class="KsServer.Services, KsServer" %>
<%-- Replacement of the back-end server (stubs/KsServer): the service class is KsServer.Services in Services.cs. --%>

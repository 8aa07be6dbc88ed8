<%@ WebService Class="DirectorServer.PingService, DirectorServer" %>

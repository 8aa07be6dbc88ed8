<%@ WebService Class="DirectorServer.MasterService, DirectorServer" %>

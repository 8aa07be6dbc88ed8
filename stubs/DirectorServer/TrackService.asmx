<%@ WebService Class="DirectorServer.TrackService, DirectorServer" %>

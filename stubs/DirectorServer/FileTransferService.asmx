<%@ WebService Class="DirectorServer.FileTransferService, DirectorServer" %>

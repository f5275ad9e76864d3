<%@ WebHandler Language="C#" Class="CYLEDOR.Web.Handlers.ImageUploadHandler" %>

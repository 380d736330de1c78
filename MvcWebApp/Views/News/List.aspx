<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<System.Collections.Generic.IEnumerable<KMS.Web.Views.News.AlertViewModel>>" %>
<%@ Import Namespace="KMS.Web.Views.News" %>
<!DOCTYPE html>
<html>
<head><title>News</title></head>
<body>
  <h1>News</h1>
  <table>
  <% foreach (var alert in Model) { %>
    <tr>
      <td><%: alert.DateTime %></td>
      <td><%: alert.ProjectName %></td>
      <% if (alert is SystemAlertViewModel) { var system = (SystemAlertViewModel) alert; %>
      <td>
        <%: system.DisplayedText %>
        <% if (system.DisplayReadMore) { %><details><summary>Read more</summary><%: system.FullText %></details><% } %>
      </td>
      <% } else if (alert is ResourceAlertViewModel) { var resource = (ResourceAlertViewModel) alert; %>
      <td>
        <%: resource.Username %>: <b><%: resource.Title %></b>
        <p><%: resource.Content %></p>
      </td>
      <% } %>
    </tr>
  <% } %>
  </table>
</body>
</html>

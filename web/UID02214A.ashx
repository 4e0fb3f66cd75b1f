<%@ WebHandler Language="C#" Class="UID02214AHandler" %>
using System.Web;
using System.Web.UI;
using Ixlelin.UserPanel;

public class UID02214AHandler : IHttpHandler
{
    public bool IsReusable
    {
        get { return false; }
    }

    public void ProcessRequest(HttpContext objHttpContext)
    {
        UID02214AUI objAction = new UID02214AUI();
        objAction.OnInit(objHttpContext);
        objAction.Process();
        objAction.Render(new HtmlTextWriter(objHttpContext.Response.Output));
    }
}

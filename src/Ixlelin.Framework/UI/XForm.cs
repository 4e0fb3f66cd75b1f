/*
 * Collects form components and writes them as one HTML table. Visible components go into cells in
 * order, each after its label, and hidden ones are rendered after the table closes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The form: its fields in Index order, then the read-only captions in the order given. A field starts a new
    /// line (NEW_LINE) or a new cell (NEW_CELL), or joins the cell before it; hidden fields go after the table.
    /// </summary>
    public class XForm
    {
        public string UID_CODE = "";
        public string DbName = "";
        public List<AComponent> Objects = new List<AComponent>();
        public List<AComponent> AuthObjects = new List<AComponent>();
        public List<VContexts> Depends = new List<VContexts>();

        public void AddObject(AComponent objComponent)
        {
            Objects.Add(objComponent);
        }

        public void AuthObject(AComponent objComponent)
        {
            AuthObjects.Add(objComponent);
        }

        public void AddXDepend(List<VContexts> depends)
        {
            // Replaces the whole list with the one given instead of appending to it.
            Depends = depends;
        }

        public void Render(HtmlTextWriter objTextWriter)
        {
            // OrderBy is stable, so fields with equal Index keep the order they were added in;
            // AuthObjects are appended unsorted.
            List<AComponent> shown = Objects.OrderBy(c => c.Index).Concat(AuthObjects).ToList();
            objTextWriter.Write("<table class=\"XForm\"><tr><td>");
            bool first = true;
            foreach (AComponent objComponent in shown.Where(c => c.STATUS_CODE != "HIDDEN"))
            {
                // The first visible component always fills the opening cell, so its flags are
                // ignored, and NEW_LINE wins when both flags are set. E.g. B (Index 1, NEW_CELL)
                // then A (Index 2, NEW_LINE): B goes in the opening cell, then A closes the row
                // and opens a new one.
                if (!first && objComponent.NEW_LINE)
                {
                    objTextWriter.Write("</td></tr><tr><td colspan=\"" + objComponent.COLSPAN + "\">");
                }
                else if (!first && objComponent.NEW_CELL)
                {
                    objTextWriter.Write("</td><td colspan=\"" + objComponent.COLSPAN + "\">");
                }
                // The caption is HTML-encoded; the component writes its own markup right after the
                // label.
                objTextWriter.Write("<label for=\"" + objComponent.Name + "\">" + HttpUtility.HtmlEncode(objComponent.Caption) + "</label> ");
                objComponent.Render(objTextWriter);
                first = false;
            }
            objTextWriter.Write("</td></tr></table>");
            // Hidden components get no label.
            foreach (AComponent objComponent in shown.Where(c => c.STATUS_CODE == "HIDDEN"))
            {
                objComponent.Render(objTextWriter);
            }
        }
    }
}

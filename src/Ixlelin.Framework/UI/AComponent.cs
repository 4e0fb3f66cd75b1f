/*
 * Form controls that each write their own HTML to an HtmlTextWriter. AComponent.Render writes an
 * input whose type comes from InputType unless STATUS_CODE is HIDDEN. Subclasses extend the shared
 * Attributes string (id, name, readonly, required). The date, number and hidden boxes only change
 * InputType or add attributes, while the memo, checkbox, caption and option controls write their
 * own elements.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A form field: STATUS_CODE HIDDEN renders a hidden input that still carries its value, VIEW a read-only one.
    /// </summary>
    public class AComponent
    {
        public string Name = "";
        public string Text = "";
        public string Caption = "";
        public string STATUS_CODE = "";
        public string OnBlurEvents = "";
        public int Length;
        public int Height;
        public int Decimal_Point;
        public int COLSPAN = 1;
        public int ROWSPAN = 1;
        public int Index;
        public bool Compulsory;
        public bool NEW_LINE;
        public bool NEW_CELL = true;
        public bool LINE_REVEAL;
        protected string InputType = "text";

        public virtual void Render(HtmlTextWriter objTextWriter)
        {
            // Text is attribute-encoded, and size is written only when Length is positive.
            objTextWriter.Write("<input type=\"" + (STATUS_CODE == "HIDDEN" ? "hidden" : InputType) + "\"" + Attributes()
                + " value=\"" + HttpUtility.HtmlAttributeEncode(Text) + "\"" + (Length > 0 ? " size=\"" + Length + "\"" : "") + ">");
        }

        protected virtual string Attributes()
        {
            // VIEW yields a read-only field that is still posted. Compulsory adds the browser's
            // required check.
            return " id=\"" + Name + "\" name=\"" + Name + "\"" + (STATUS_CODE == "VIEW" ? " readonly" : "") + (Compulsory ? " required" : "");
        }
    }

    public class WebBrowser
    {
        public string UGET_CODE = "";
        public string Data_Viewer = "";
        public string ACTIVE_FIELD = "";
    }

    public class WebTextBox : AComponent
    {
        public WebBrowser Browser;
        public string UGET_CODE = "";
    }

    public class WebMemoBox : AComponent
    {
        public override void Render(HtmlTextWriter objTextWriter)
        {
            if (STATUS_CODE == "HIDDEN")
            {
                base.Render(objTextWriter);
                return;
            }
            // cols is written even when Length is 0, and the text is HTML-encoded as element
            // content.
            objTextWriter.Write("<textarea" + Attributes() + " cols=\"" + Length + "\">" + HttpUtility.HtmlEncode(Text) + "</textarea>");
        }
    }

    public class WebDateBox : AComponent
    {
        public string Title = "";

        public WebDateBox()
        {
            InputType = "date";
        }

        protected override string Attributes()
        {
            return base.Attributes() + " title=\"" + HttpUtility.HtmlAttributeEncode(Title) + "\"";
        }
    }

    public class WebFloatBox : AComponent
    {
        public WebFloatBox()
        {
            InputType = "number";
        }

        protected override string Attributes()
        {
            // Example: Decimal_Point 2 gives step "0.01", 1 gives "0.1", and 0 or less gives "1".
            return base.Attributes() + " step=\"" + (Decimal_Point > 0 ? "0." + new string('0', Decimal_Point - 1) + "1" : "1") + "\"";
        }
    }

    public class WebCheckBox : AComponent
    {
        public override void Render(HtmlTextWriter objTextWriter)
        {
            if (STATUS_CODE == "HIDDEN")
            {
                base.Render(objTextWriter);
                return;
            }
            // The posted value is always Y, and browsers do not post an unchecked box at all, so
            // Text only decides whether the box starts checked.
            objTextWriter.Write("<input type=\"checkbox\"" + Attributes() + " value=\"Y\"" + (VContexts.IsTrue(Text) ? " checked" : "") + ">");
        }
    }

    public class WebHideBox : AComponent
    {
        /// <summary>
        /// Unlike STATUS_CODE HIDDEN, this box stays hidden whatever STATUS_CODE holds.
        /// </summary>
        public WebHideBox()
        {
            InputType = "hidden";
        }
    }

    /// <summary>
    /// A read-only caption: its text is shown, not posted.
    /// </summary>
    public class WebCaption : AComponent
    {
        public override void Render(HtmlTextWriter objTextWriter)
        {
            // STATUS_CODE, Compulsory and Length have no effect here.
            objTextWriter.Write("<span id=\"" + Name + "\">" + HttpUtility.HtmlEncode(Text) + "</span>");
        }
    }

    /// <summary>
    /// The quick-lookup text; XWebOption is the column it looks in.
    /// </summary>
    public class WebLookup : AComponent
    {
        public string UGET_CODE = "";
        public string DbName = "";
        public StreamContext Trans;
        public WebOption XWebOption;

        public WebLookup()
        {
            // Window reads the posted lookup text under this fixed name.
            Name = "Txt_Quick_Lookup";
        }
    }

    /// <summary>
    /// A choice of entries (value, caption); hidden, it carries the chosen entry or else its first, as a select does.
    /// </summary>
    public class WebOption : AComponent
    {
        public string VIEW_STATUS_CODE = "";
        public string VIEW_STAGEU_CODE = "";
        private List<string[]> _Entries = new List<string[]>();

        public void Add(string value, string caption)
        {
            _Entries.Add(new[] { value, caption });
        }

        public override void Render(HtmlTextWriter objTextWriter)
        {
            if (STATUS_CODE == "HIDDEN")
            {
                objTextWriter.Write("<input type=\"hidden\"" + Attributes() + " value=\""
                    + HttpUtility.HtmlAttributeEncode(Text != "" || _Entries.Count == 0 ? Text : _Entries[0][0]) + "\">");
                return;
            }
            objTextWriter.Write("<select" + Attributes() + ">");
            foreach (string[] entry in _Entries)
            {
                // An option is selected only when its value equals Text exactly. If none matches,
                // no option is marked and the browser shows the first.
                objTextWriter.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(entry[0]) + "\"" + (entry[0] == Text ? " selected" : "") + ">"
                    + HttpUtility.HtmlEncode(entry[1]) + "</option>");
            }
            objTextWriter.Write("</select>");
        }
    }
}

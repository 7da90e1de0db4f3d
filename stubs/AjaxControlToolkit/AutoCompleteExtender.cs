// Stand-in for the AjaxControlToolkit AutoCompleteExtender, which is not to be had here: written
// from how the pages use it. As the user types into the target box it asks the web service
// ServicePath/ServiceMethod (prefixText, count) as JSON and offers the answers in a list under
// the box; a click on one puts it into the box.
using System;
using System.Web;
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class AutoCompleteExtender : Control
    {
        public string TargetControlID { get; set; }
        public string ServicePath { get; set; }
        public string ServiceMethod { get; set; }
        public int MinimumPrefixLength { get; set; } = 3;
        public int CompletionInterval { get; set; } = 1000;
        public int CompletionSetCount { get; set; } = 10;
        public bool Enabled { get; set; } = true;

        const string Script =
            "function acAttach(id, url, minimum, interval, count) {\n" +
            "  var box = document.getElementById(id), list = document.createElement('div'), timer;\n" +
            "  list.className = 'autocomplete_list'; list.style.display = 'none';\n" +
            "  box.parentNode.insertBefore(list, box.nextSibling); box.setAttribute('autocomplete', 'off');\n" +
            "  box.addEventListener('input', function () {\n" +
            "    clearTimeout(timer);\n" +
            "    if (box.value.length < minimum) { list.style.display = 'none'; return; }\n" +
            "    timer = setTimeout(function () {\n" +
            "      var request = new XMLHttpRequest();\n" +
            "      request.open('POST', url); request.setRequestHeader('Content-Type', 'application/json; charset=utf-8');\n" +
            "      request.onload = function () {\n" +
            "        var names = JSON.parse(request.responseText).d || [];\n" +
            "        list.innerHTML = '';\n" +
            "        names.forEach(function (name) {\n" +
            "          var item = document.createElement('div'); item.className = 'autocomplete_item'; item.textContent = name;\n" +
            "          item.onmousedown = function () { box.value = name; list.style.display = 'none'; };\n" +
            "          list.appendChild(item);\n" +
            "        });\n" +
            "        list.style.display = names.length ? 'block' : 'none';\n" +
            "      };\n" +
            "      request.send(JSON.stringify({ prefixText: box.value, count: count }));\n" +
            "    }, interval);\n" +
            "  });\n" +
            "  box.addEventListener('blur', function () { list.style.display = 'none'; });\n" +
            "}\n";

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (!Enabled)
                return;
            Control target = NamingContainer.FindControl(TargetControlID);
            // This stub needs no ScriptManager: it registers its own script through ClientScript
            // and wires the box with acAttach. The toolkit control, which derives from
            // ExtenderControl, throws when the page has no ScriptManager.
            Page.ClientScript.RegisterClientScriptBlock(typeof(AutoCompleteExtender), "autocomplete", Script, true);
            Page.ClientScript.RegisterStartupScript(typeof(AutoCompleteExtender), ClientID,
                string.Format("acAttach('{0}', '{1}', {2}, {3}, {4});", target.ClientID,
                    HttpUtility.JavaScriptStringEncode(ResolveClientUrl(ServicePath) + "/" + ServiceMethod), MinimumPrefixLength, CompletionInterval, CompletionSetCount), true);
        }
    }
}

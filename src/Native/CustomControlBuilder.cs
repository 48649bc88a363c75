using System;
using System.Collections;
using System.Web.UI;

namespace DevExpress.XtraCharts.Native {
	/// <summary>
	/// Keeps its tag's attributes (names compared without case, as in markup), so that the builders
	/// of child tags can read them.
	/// </summary>
	public class CustomControlBuilder : ControlBuilder {
		IDictionary attribs = new Hashtable(StringComparer.OrdinalIgnoreCase);

		internal IDictionary Attribs { get { return attribs; } }
		public override void Init(TemplateParser parser, ControlBuilder parentBuilder, Type type, string tagName, string id, IDictionary attribs) {
			this.attribs = attribs != null ? new Hashtable(attribs, StringComparer.OrdinalIgnoreCase) : new Hashtable(StringComparer.OrdinalIgnoreCase);
			base.Init(parser, parentBuilder, type, tagName, id, attribs);
		}
	}
}

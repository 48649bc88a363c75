/*
 * Before normal template parsing initializes the control, swaps the tag's declared type for the
 * diagram type named by the parent builder's DiagramTypeName attribute.
 */
using System;
using System.Web.UI;
using System.Collections;
using System.Drawing.Design;

using DevExpress.Utils;
using DevExpress.XtraCharts.Design;

namespace DevExpress.XtraCharts.Native {
	public class DiagramControlBuilder : ControlBuilder {
		public override void Init(TemplateParser parser, ControlBuilder parentBuilder, Type type, string tagName, string id, IDictionary attribs) {
			// The cast assumes the parent is a CustomControlBuilder; any other parent throws
			// InvalidCastException.
			CustomControlBuilder builder = (CustomControlBuilder) parentBuilder;
			string typeName = (string) builder.Attribs["DiagramTypeName"];
			Type diagramType = ReflectionHelper.GetTypeByTypeName(typeName);
			// A name that resolves to no type stops parsing.
			if (diagramType == null) throw new TypeLoadException();
			type = diagramType;
			base.Init(parser, parentBuilder, type, tagName, id, attribs);
		}
	}
}

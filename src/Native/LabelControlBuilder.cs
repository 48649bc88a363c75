/*
 * Has an ASP.NET label tag build a control of the type named by its parent's LabelTypeName
 * attribute, not the type it was declared with. The parent builder must be a CustomControlBuilder,
 * or the cast throws. A name that does not resolve raises TypeLoadException.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web.Compilation;

namespace DevExpress.XtraCharts.Native {
	#region LabelControlBuilder
	public class LabelControlBuilder : ControlBuilder {
		public override void Init(TemplateParser parser, ControlBuilder parentBuilder,
			Type type, string tagName, string id, IDictionary attribs) {
			CustomControlBuilder builder = (CustomControlBuilder) parentBuilder;
			string typeName = (string) (builder.Attribs["LabelTypeName"]);
			Type labelType = ReflectionHelper.GetTypeByTypeName(typeName);
			if(labelType == null) 
				throw new TypeLoadException();
			type = labelType;
			base.Init(parser, parentBuilder, type, tagName, id, attribs);
		}
	}
	#endregion	
}

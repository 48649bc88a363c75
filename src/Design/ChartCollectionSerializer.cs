/*
 * Turns a chart collection into one designer code statement that calls AddRange on a target
 * expression, passing an array of the serialized items. The target comes from a
 * CodeValueExpression on the serialization context, and the statement list must also be there;
 * without both, nothing is written. Deserialize does not read code back and returns null.
 */
namespace DevExpress.XtraCharts.Design
{
	using System;
	using System.ComponentModel.Design.Serialization;
	using System.CodeDom;
	using DevExpress.XtraCharts.Native;
	using System.Collections;
	using System.ComponentModel.Design;

	public class ChartCollectionSerializer : CodeDomSerializer {
		public override object Serialize(IDesignerSerializationManager manager, object value) {
			// ChartItemSerializer.SerializeProperties pushes this CodeValueExpression, holding the
			// content property's reference, just before it calls a nested serializer.
			CodeValueExpression ce = (CodeValueExpression)manager.Context[typeof(CodeValueExpression)];
			CodeStatementCollection statements = (CodeStatementCollection)manager.Context[typeof(CodeStatementCollection)];
			if (!(value is ICollection) || ce == null || statements == null)
				return null;
			ICollection collection = (ICollection)value;
			ArrayList arrayList = new ArrayList(collection.Count);
			foreach (object item in collection) {
				CodeExpression expression = SerializeToExpression(manager, item);
				if (expression != null)
					arrayList.Add(expression);
			}
			// Items that give no expression are dropped, and if none remain no AddRange call is
			// emitted, so an empty collection writes nothing at all.
			if (arrayList.Count == 0)
				return null;
			CodeArrayCreateExpression arrayExpression = new CodeArrayCreateExpression();
			// The array element type is the one AddRange takes, so items of any subclass fit in it.
			arrayExpression.CreateType = new CodeTypeReference(value.GetType().GetMethod("AddRange").GetParameters()[0].ParameterType.GetElementType());
			foreach (object expression in arrayList) {
				arrayExpression.Initializers.Add((CodeExpression)expression);
			}
			CodeMethodInvokeExpression methodInvokeExpression = new CodeMethodInvokeExpression();
			methodInvokeExpression.Method = new CodeMethodReferenceExpression(ce.CodeExpression, "AddRange");
			methodInvokeExpression.Parameters.Add(arrayExpression);
			CodeStatementCollection res = new CodeStatementCollection();
			res.Add(methodInvokeExpression);
			return res;
		}
		public override object Deserialize(IDesignerSerializationManager manager, object codeObject) {
			return null;
		}
	}
}

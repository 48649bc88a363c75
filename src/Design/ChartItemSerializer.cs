/*
 * Writes chart items as designer code and reads them back. Serialize takes one of three paths. An
 * object whose converter yields an InstanceDescriptor becomes a named variable built by a
 * constructor call. Otherwise its properties are assigned on the expression in a
 * CodeValueExpression from the context stack, or on a this.field.property chain resolved through
 * IReferenceService. A content property goes to its own serializer with a new CodeValueExpression
 * pushed around the call, which is how ChartCollectionSerializer learns its target. Deserialize
 * replays statements, handling DataSource assignments and ISupportInitialize calls itself.
 */
namespace DevExpress.XtraCharts.Design {
	using System;
	using System.CodeDom;
	using System.Data;
	using System.Reflection;
	using System.ComponentModel;
	using System.Globalization;
	using System.ComponentModel.Design.Serialization;
	using System.ComponentModel.Design;
	using DevExpress.XtraCharts.Native;
	/// <summary>
	/// Pairs the code expression that refers to a value with the value itself; pushed on the
	/// context stack, it tells a nested serializer where the object already lives in generated
	/// code.
	/// </summary>
	class CodeValueExpression {
		CodeExpression codeExpression;
		object value;
		public CodeExpression CodeExpression { get { return codeExpression; } }
		public object Value { get { return value; } }
		public CodeValueExpression(CodeExpression codeExpression, object value) {
			this.codeExpression = codeExpression;
			this.value = value;
		}
	}	
	public class ChartItemSerializer : CodeDomSerializer {
		public override object Serialize(IDesignerSerializationManager manager, object value) {
			// The InstanceDescriptor path takes precedence over both property paths, even when a
			// CodeValueExpression is on the context.
			if (TypeDescriptor.GetConverter(value).CanConvertTo(typeof(InstanceDescriptor)))
				return SerializeInstance(manager, value);
			CodeStatementCollection statements = (CodeStatementCollection)manager.Context[typeof(CodeStatementCollection)];
			if (statements == null)
				return null;
			CodeValueExpression ce = (CodeValueExpression)manager.Context[typeof(CodeValueExpression)];
			// With no CodeValueExpression the object is reached through its owning component; its
			// assignments go into the statement list, and null is returned because there is no
			// expression to hand back.
			if (ce == null) {
				IReferenceService refService = (IReferenceService)manager.GetService(typeof(IReferenceService));
				if (refService == null)
					return null;
				IComponent component = refService.GetComponent(value);
				if (component == null)
					return null;
				string componentName = refService.GetName(component);
				// The value's name must begin with the component name and a dot, otherwise the
				// helper below returns null and nothing is written.
				string componentPropertyName = refService.GetName(value);
				if (componentName == null || componentPropertyName == null)
					return null;
				CodePropertyReferenceExpression propRefExpression = CreateComponentPropertyReferenceExpression(componentName, componentPropertyName);
				if (propRefExpression == null)
					return null;
				SerializeProperties(manager, statements, propRefExpression, value);
				return null;
			}
			else {
				SerializeProperties(manager, statements, ce.CodeExpression, value);
				// The assignments are already in the statement list; SerializeProperties keeps
				// only statement results, so this returned expression is ignored there.
				return ce.CodeExpression;
			}
		}
		public override object Deserialize(IDesignerSerializationManager manager, object codeObject) {
			if (manager == null)
				throw new ArgumentNullException("manager"); 
			if (codeObject == null)
				throw new ArgumentException("codeObject"); 
			if (!(codeObject is CodeStatementCollection))
				throw new ArgumentException("Invalid argument type: codeObject must be " + 
					typeof(CodeStatementCollection).FullName); 
			CodeStatementCollection statements = (CodeStatementCollection)codeObject;
			object obj = null;
			CodeExpression expression = (CodeExpression)manager.Context[typeof(CodeExpression)];
			// A context expression is evaluated first so obj has a value even when the statements
			// declare no variable; each later declaration replaces it, so the last one wins.
			if (expression != null)
				obj = DeserializeExpression(manager, null, expression);
			foreach (CodeStatement statement in statements) {
				CodeVariableDeclarationStatement variableDeclarationStatement = statement as CodeVariableDeclarationStatement;
				if (variableDeclarationStatement != null) {
					obj = DeserializeExpression(manager, variableDeclarationStatement.Name, variableDeclarationStatement.InitExpression);
					// Design-only properties are not assigned in code, so they are restored from
					// resources once the object exists. Only objects that have such properties ask
					// for them: Mono's base serializer does not implement the resource reading.
					Attribute[] designOnly = new Attribute[] { DesignOnlyAttribute.Yes };
					if (obj != null && TypeDescriptor.GetProperties(obj, designOnly).Count > 0)
						DeserializePropertiesFromResources(manager, obj, designOnly);
				}
				else DeserializeStatement(manager, statement);
			}
			// Null when there is no context expression and no variable declaration.
			return obj;
		}
		object SerializeInstance(IDesignerSerializationManager manager, object value) {
			TypeConverter converter = TypeDescriptor.GetConverter(value);
			InstanceDescriptor idesc = (InstanceDescriptor)converter.ConvertTo(value, typeof(InstanceDescriptor));
			if (idesc == null)
				return null;
			CodeExpression[] arguments = new CodeExpression[idesc.Arguments.Count];
			int i = 0;
			// Every constructor argument must serialize; if any one fails, nothing is written for
			// the instance rather than a call with a missing argument.
			foreach (object arg in idesc.Arguments) {
				CodeExpression expression = SerializeToExpression(manager, arg);
				if (expression == null)
					return null;
				arguments[i++] = expression;
			}
			CodeTypeReference typeRef = new CodeTypeReference(idesc.MemberInfo.DeclaringType);
			CodeObjectCreateExpression objExp = new CodeObjectCreateExpression(typeRef, arguments);
			CodeStatementCollection statements = (CodeStatementCollection)manager.Context[typeof(CodeStatementCollection)];
			// Without a statement list no variable can be declared, so the bare constructor call
			// is returned for use inline.
			if (statements == null)
				return objExp;
			string name = manager.GetName(value);
			// An unnamed value gets the base name from INameCreationService, or else the declaring
			// type's lower-cased name, plus the first counter from 1 the manager does not yet use:
			// for type Foo with foo1 taken, the name is foo2. SetName records it so later lookups
			// find the same name.
			if (name == null) {
				INameCreationService nameCreationService = (INameCreationService)manager.GetService(typeof(INameCreationService));
				string objectName = 
					(nameCreationService == null) ? 
					idesc.MemberInfo.DeclaringType.Name.ToLower(CultureInfo.InvariantCulture) : 
					nameCreationService.CreateName(null, idesc.MemberInfo.DeclaringType);
				i = 1;
				while (true) {
					name = objectName + i;
					if (manager.GetInstance(name) == null) {
						manager.SetName(value, name);
						break;
					}
					i++;
				}
			}
			CodeVariableDeclarationStatement varDecl = new CodeVariableDeclarationStatement(idesc.MemberInfo.DeclaringType, name);
			varDecl.InitExpression = objExp;
			statements.Add(varDecl);
			CodeVariableReferenceExpression varRef = new CodeVariableReferenceExpression(name);
			// An incomplete descriptor means the constructor does not restore all state, so the
			// remaining properties are assigned after it, wrapped in BeginInit and EndInit calls
			// when the object supports ISupportInitialize.
			if (!idesc.IsComplete) {
				if (value is ISupportInitialize)
					statements.Add(SerializeSupportInitialize(name, true));
				SerializeProperties(manager, statements, varRef, value);
				if (value is ISupportInitialize)
					statements.Add(SerializeSupportInitialize(name, false));
			}
			return varRef;
		}
		/// <summary>
		/// Turns a dotted name into a member chain: with component chart1 and name
		/// chart1.Diagram.AxisX, the prefix is stripped to Diagram.AxisX, the loop builds
		/// this.chart1.Diagram, and the last segment gives this.chart1.Diagram.AxisX. Returns null
		/// when the name does not start with the component name and a dot.
		/// </summary>
		CodePropertyReferenceExpression CreateComponentPropertyReferenceExpression(string componentName, string componentPropertyName) {
			if (componentPropertyName.Substring(0, componentName.Length) != componentName || componentPropertyName[componentName.Length] != '.')
				return null;
			componentPropertyName = componentPropertyName.Substring(componentName.Length + 1);
			CodeThisReferenceExpression thisRef = new CodeThisReferenceExpression();
			CodeFieldReferenceExpression fieldRef = new CodeFieldReferenceExpression(thisRef, componentName);
			CodePropertyReferenceExpression propRef = null;
			CodeExpression targetObject = fieldRef;
			while (true) {
				int dotIndex = componentPropertyName.IndexOf('.');
				if (dotIndex == -1) {
					break;
				}
				propRef = new CodePropertyReferenceExpression(targetObject, componentPropertyName.Substring(0, dotIndex));
				componentPropertyName = componentPropertyName.Substring(dotIndex + 1);
				targetObject = propRef;
			}
			return new CodePropertyReferenceExpression(targetObject, componentPropertyName);
		}
		/// <summary>
		/// Builds ((ISupportInitialize)name).BeginInit() or EndInit() as a statement; this cast
		/// form is what DeserializeStatement recognises when reading back.
		/// </summary>
		CodeExpressionStatement SerializeSupportInitialize(string name, bool beginInit) {
			CodeVariableReferenceExpression varRef = new CodeVariableReferenceExpression(name);
			CodeTypeReference typeRef = new CodeTypeReference(typeof(ISupportInitialize));
			CodeCastExpression castExp = new CodeCastExpression(typeRef, varRef);
			CodeMethodReferenceExpression methodRef = new CodeMethodReferenceExpression(castExp, (beginInit) ? "BeginInit" : "EndInit");
			CodeMethodInvokeExpression methExp = new CodeMethodInvokeExpression();
			methExp.Method = methodRef;
			CodeExpressionStatement stmt = new CodeExpressionStatement(methExp);
			stmt.UserData["statement-ordering"] = (beginInit) ? "begin" : "end";
			return stmt;
		}
		CodeAssignStatement SerializeProperty(IDesignerSerializationManager manager, CodeExpression expression, object value, PropertyDescriptor property) {
			object propertyValue = property.GetValue(value);
			CodePropertyReferenceExpression lhs = new CodePropertyReferenceExpression(expression, property.Name);
			// The ExpressionContext gives nested serializers the target property reference, its
			// type and owner while the value is written; the finally pops it even if serialization
			// throws, keeping the stack balanced.
			manager.Context.Push(new ExpressionContext(lhs, property.PropertyType, value));
			try {
				CodeExpression codeExp = SerializeToExpression(manager, propertyValue);
				return (codeExp == null) ? null : new CodeAssignStatement(lhs, codeExp);
			}
			finally {
				manager.Context.Pop();
			}
		}
		void SerializeProperties(IDesignerSerializationManager manager, CodeStatementCollection statements, CodeExpression expression, object value) {
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(value);
			foreach (PropertyDescriptor property in properties) {
				// Hidden and design-only properties are never written, and neither are those whose
				// ShouldSerializeValue returns false.
				if (!property.Attributes.Contains(DesignerSerializationVisibilityAttribute.Hidden) &&
					!property.Attributes.Contains(DesignOnlyAttribute.Yes) && property.ShouldSerializeValue(value)) {
					// A content property is not assigned; the existing object is filled in place
					// by its own serializer, so a null value cannot be handled and is reported
					// instead.
					if (property.Attributes.Contains(DesignerSerializationVisibilityAttribute.Content)) {
						object propValue = property.GetValue(value);
						if (propValue == null) {
							manager.ReportError("The " + property.Name + " property can't be null to be serialized as content.");
						}
						else {						
							CodeDomSerializer serializer = (CodeDomSerializer)manager.GetSerializer(propValue.GetType(), typeof(CodeDomSerializer));
							if (serializer == null) {
								manager.ReportError("There isn't any serializer for the " + property.Name + " property.");
							}							
							else {
								CodePropertyReferenceExpression lhs = new CodePropertyReferenceExpression(expression, property.Name);
								CodeValueExpression ce = new CodeValueExpression(lhs, propValue);								
								// The pushed CodeValueExpression makes the nested serializer write
								// against this property reference instead of creating a new
								// object.
								manager.Context.Push(ce);
								try {
									object res = serializer.Serialize(manager, propValue);
									// Only statement results are collected; an expression result
									// is dropped.
									if (res is CodeStatementCollection) {
										foreach (CodeStatement statement in (CodeStatementCollection)res)
											statements.Add(statement);
									}
									else if (res is CodeStatement)
										statements.Add((CodeStatement)res);
								}
								finally {
									manager.Context.Pop();
								}
							}
						}
					}
					else {
						CodeAssignStatement assignStmt = SerializeProperty(manager, expression, value, property);
						if (assignStmt != null)
							statements.Add(assignStmt);
					}
				}
			}
		}
		void DeserializeStatement(IDesignerSerializationManager manager, CodeStatement statement) {
			if (statement is CodeAssignStatement) {
				CodeAssignStatement cas = (CodeAssignStatement)statement;
				if (cas.Left is CodePropertyReferenceExpression) {
					CodePropertyReferenceExpression cpre = (CodePropertyReferenceExpression)cas.Left;
					// A DataSource assignment is applied directly through the property descriptor:
					// the target and right-hand side are each evaluated, and the value is set even
					// if it evaluates to null; if the target or descriptor is missing, the later
					// checks and the base serializer take over.
					if (cpre.PropertyName == "DataSource") {
						object obj = DeserializeExpression(manager, null, cpre.TargetObject);
						if (obj != null) {
							PropertyDescriptor descr = TypeDescriptor.GetProperties(obj)["DataSource"];
							if (descr != null) {
								object dataSource = DeserializeExpression(manager, null, cas.Right);
								descr.SetValue(obj, dataSource);
								return;
							}
						}
					}
				}
			}
			// The BeginInit and EndInit calls written by SerializeSupportInitialize cast the variable
			// to ISupportInitialize, a cast Mono's base serializer cannot evaluate; the call is made
			// here, so the properties in between are read back while the object is loading.
			CodeExpressionStatement expressionStatement = statement as CodeExpressionStatement;
			CodeMethodInvokeExpression invoke = expressionStatement != null ? expressionStatement.Expression as CodeMethodInvokeExpression : null;
			CodeCastExpression cast = invoke != null ? invoke.Method.TargetObject as CodeCastExpression : null;
			// The cast type is compared by full name, matching the reference built from
			// typeof(ISupportInitialize) in SerializeSupportInitialize; any method name other than
			// BeginInit is treated as EndInit.
			if (cast != null && cast.TargetType.BaseType == typeof(ISupportInitialize).FullName) {
				ISupportInitialize target = DeserializeExpression(manager, null, cast.Expression) as ISupportInitialize;
				if (target != null) {
					if (invoke.Method.MethodName == "BeginInit")
						target.BeginInit();
					else
						target.EndInit();
					return;
				}
			}
			// Everything not matched above goes to the base serializer, including an
			// ISupportInitialize cast whose target evaluates to null.
			base.DeserializeStatement(manager, statement);
		}
	}
}

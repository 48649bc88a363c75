using System;
using System.ComponentModel;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// The settings of a filter on the series' data rows; nothing binds points to data here.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class DataFilter : ChartElement {
		string columnName = string.Empty;
		Type dataType = typeof(string);
		DataFilterCondition condition = DataFilterCondition.Equal;
		object value;

		internal DataFilter(ChartElement owner) : base(owner) {
		}

		[Category("Data"), Description("Gets or sets the name of the data column the filter tests.")]
		public string ColumnName {
			get { return columnName; }
			set {
				if(value == null)
					value = string.Empty;
				if(value == columnName)
					return;
				Changing();
				columnName = value;
				Changed();
			}
		}
		[Category("Data"), Description("Gets or sets the type of the data column's values.")]
		public Type DataType {
			get { return dataType; }
			set {
				if(value == null)
					throw new ArgumentNullException("value");
				if(value == dataType)
					return;
				Changing();
				dataType = value;
				Changed();
			}
		}
		[Category("Data"), Description("Gets or sets how a row's value is compared with the filter's value.")]
		[TypeConverter(typeof(Design.DataFilterConditionTypeConverter))]
		public DataFilterCondition Condition {
			get { return condition; }
			set {
				if(value == condition)
					return;
				Changing();
				condition = value;
				Changed();
			}
		}
		[Category("Data"), Description("Gets or sets the value rows are compared with.")]
		public object Value {
			get { return value; }
			set {
				if(Equals(value, this.value))
					return;
				Changing();
				this.value = value;
				Changed();
			}
		}

		bool ShouldSerializeColumnName() { return columnName.Length > 0; }
		bool ShouldSerializeDataType() { return dataType != typeof(string); }
		bool ShouldSerializeCondition() { return condition != DataFilterCondition.Equal; }
		bool ShouldSerializeValue() { return value != null; }
		internal bool ShouldSerialize() {
			return ShouldSerializeColumnName() || ShouldSerializeDataType() || ShouldSerializeCondition() || ShouldSerializeValue();
		}
		protected override ChartElement CreateObjectForClone() {
			return new DataFilter(null);
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			DataFilter filter = obj as DataFilter;
			if(filter == null)
				return;
			columnName = filter.columnName;
			dataType = filter.dataType;
			condition = filter.condition;
			value = filter.value;
		}
	}
}

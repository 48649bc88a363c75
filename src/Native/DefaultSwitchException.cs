/*
 * Thrown by a switch that meets a value it has no case for.
 */
using System;

namespace DevExpress.XtraCharts.Native {
	public class DefaultSwitchException : Exception {
		public DefaultSwitchException() : base("Unexpected value in a switch statement.") {
		}
	}
}

// Stand-in for the Boo runtime: only the three helpers that Mission5, Mission6 and SwatAttack call.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}

		// A boxed number is true when it is not zero.
		public static bool ToBool(object value)
		{
			return value != null && Convert.ToDouble(value) != 0;
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null)
				return lhs == rhs;
			return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
		}
	}
}

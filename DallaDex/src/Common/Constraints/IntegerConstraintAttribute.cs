using System;

namespace Common.Constraints {
	/// <summary>
	/// Base for constraints on small integer types, which are widened to int so one comparison
	/// serves them all.
	/// </summary>
	public abstract class IntegerConstraintAttribute : ConstraintAttribute {
		
		/// <summary>
		/// There are different variables that needed to be treated for checking.  This method
		/// takes the different object and returns an integer equivalent.
		/// 
		/// It could be possible to make this a local method in each IntegerConstraintAtribute object,
		/// but is is placed here to keep all IntegerConstraintAttributes consistent.
		/// </summary>
		public static int ExtractInteger( Object theValue ) {
			// An unboxing cast must name the exact boxed type, so each smaller type is unboxed
			// first and then widened.
			if ( theValue is Int16 ) {
				return (int)((Int16)theValue);
			}

			if ( theValue is SByte ) {
				return (int)((SByte)theValue);
			}

			if ( theValue is Byte ) {
				return (int)((Byte)theValue);
			}

			// Int32 and enums whose underlying type is int unbox here; any other boxed type throws
			// InvalidCastException.
			return (int)theValue;
		}
	
		/// <summary>
		/// Checks to see if the attribute has the default value, which is similar to the 'Not Null' concept in
		/// databases.  This method is used by constraints that want to consider the default (null) value
		/// as valid.
		/// </summary>
		public static int GetNullValue( Object theValue ) {
			// The MinValue of each type counts as "not set"; for Byte that is 0, so a zero byte is
			// never range-checked.
			if ( theValue is Int16 ) {
				return Int16.MinValue;
			}

			if ( theValue is SByte ) {
				return SByte.MinValue;
			}

			if ( theValue is Byte ) {
				return Byte.MinValue;
			}

			//handle 32-bit (int or enum)
			return Int32.MinValue;
		}

	}
}

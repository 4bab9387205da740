using System;
using System.Text.RegularExpressions;

namespace Common.Constraints {
	#region Constraint Attributes

	/// <summary>
	/// Ensures two integer fields so that a rule:
	/// 
	///   smallerField &lt;= largerField
	/// 
	/// is enforced.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=true, Inherited=true )]
	public class FieldGteOtherFieldConstraintAttribute : IntegerConstraintAttribute {
		/// <summary>
		/// Names of int fields on the validated object, read by reflection including private and
		/// inherited fields.
		/// </summary>
		private string m_smallerField;
		private string m_largerField;

		/// <summary>
		/// The larger field comes first, matching the left side of the Description text.
		/// </summary>
		public FieldGteOtherFieldConstraintAttribute( string largerField, string smallerField, Type exceptionType ) {
			m_smallerField = smallerField;
			m_largerField = largerField;
			m_exceptionType = exceptionType;
		}

		public FieldGteOtherFieldConstraintAttribute( string largerField, string smallerField ) : this( largerField, smallerField, typeof( DallaDex.Management.ValueGreaterThanRelatedValueException ) ) { }

		//only supports 32-bit ints and enums, nothing natively BIG
		public override void Validate( Object theValue ) {
			// Applied to a class, so theValue is the whole object, not a field value.
			int smaller = ExtractInteger( GetFieldValue( theValue, m_smallerField ) );
			int larger = ExtractInteger( GetFieldValue( theValue, m_largerField ) );

			//check null (it's ok)
			int nullVal = GetNullValue( theValue );
			// An unset side means there is nothing to compare, e.g. appGroupId left at
			// Int32.MinValue.
			if ( smaller == nullVal || larger == nullVal ) {
				return;
			}

			//check the constraint
			if ( smaller > larger ) {
				throw (Exception)Activator.CreateInstance( m_exceptionType );
			}
		}

		//read-only properties
		public override string Description {
			get {
				return "Field '" + m_largerField + "' must be greater than or equal to field '" + m_smallerField + "'.  Throws " + m_exceptionType.FullName + " if validation fails.";
			}
		}

	}

	/// <summary>
	/// Constrains the input of a field to be between (inclusively)
	/// the lower and upper bounds.  Can be applied to:
	/// 
	///     - Byte, SByte, Int16, Int32, Enum
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=true, Inherited=true )]
	public class IntegerRangeConstraintAttribute : IntegerConstraintAttribute {
		protected int m_lowerBound;
		protected int m_upperBound;

		/// <summary>
		/// With no exception type, failure throws a plain Exception with the bounds in its message.
		/// </summary>
		public IntegerRangeConstraintAttribute( int lowerBound, int upperBound ) : this( lowerBound, upperBound, null ) { }

		public IntegerRangeConstraintAttribute( int lowerBound, int upperBound, Type exceptionType ) {
			m_lowerBound = lowerBound;
			m_upperBound = upperBound;
			m_exceptionType = exceptionType;
		}
		
		public override void Validate( Object theValue ) {
			//null is not constrained
			if ( theValue == null ) {
				return;
			}

			//convert to int
			int val = ExtractInteger( theValue );

			//check null (it's ok)
			int nullVal = GetNullValue( theValue );
			// The "unset" sentinel is outside the range check, e.g. an Int16 field at -32768
			// passes even with bounds 0 to 10.
			if ( val == nullVal ) {
				return;
			}

			//ensure that it's between the bounds (inclusively)
			if ( val < m_lowerBound || val > m_upperBound ) {
				if ( m_exceptionType == null ) {
					string exceptionString = ("Value must be between " + m_lowerBound + " and "  + m_upperBound );
					throw new Exception( exceptionString );
				}
				else {
					throw (Exception)Activator.CreateInstance( m_exceptionType );
				}
			}
		}

		//read-only properties
		public override string Description {
			get {
				string result = "Value must be between " + m_lowerBound + " and " + m_upperBound;
				if ( m_exceptionType != null ) {
					result = result + ".  Throws " + m_exceptionType.FullName + " if validation fails.";
				} else {
					result += ".  Throws an exception if validation fails.";
				}
				
				return result;
			}
		}


	}

	/// <summary>
	/// Ensures a non-empty string value matches a regular expression pattern.  Can be
	/// applied to:
	/// 
	///    - Strings
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=true, Inherited=true )]
	public class RegularExpressionConstraintAttribute : ConstraintAttribute {
		protected Regex m_regex;

		public RegularExpressionConstraintAttribute( string pattern ) : this( pattern, typeof( ArgumentException ) ) { }

		public RegularExpressionConstraintAttribute( string pattern, Type exceptionType ) {
			m_regex = new Regex( pattern );
			m_exceptionType = exceptionType;
		}
		
		public override void Validate( Object theValue ) {
			//not required constraint (but must be string)
			if ( theValue == null || theValue.ToString().Length == 0 ) {
				return;
			}

			//validate using Regular Expression
			try {
				// Match looks for the pattern anywhere, so anchor it with ^ and $ for a
				// whole-string match.
				Match reMatch = m_regex.Match( theValue.ToString() );
				if ( !reMatch.Success ) {
					throw (Exception)Activator.CreateInstance( m_exceptionType );
				}
			} catch ( Exception ) {
				// Any matching failure, including the throw above, is rethrown as a new instance
				// of the configured type.
				throw (Exception)Activator.CreateInstance( m_exceptionType );
			}
		}

		//read-only properties
		public override string Description {
			get {
				return "String must match the Regular Expression pattern " + m_regex.ToString() + ".  Throws " + m_exceptionType.FullName + " if validation fails.";
			}
		}

	}
	
	/// <summary>
	/// Ensures a string variable has a value and is not null.  Can be
	/// applied to:
	/// 
	///    - Strings
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=true, Inherited=true )]
	public class RequiredConstraintAttribute : ConstraintAttribute {
		
		public RequiredConstraintAttribute() : this( typeof( System.ArgumentNullException ) ) { }

		public RequiredConstraintAttribute( Type exceptionType ) {
			m_exceptionType = exceptionType;
		}
		
		public override void Validate( Object theValue ) {
			//required constraint (null or empty fails)
			if ( theValue == null || theValue.ToString().Length == 0 ) {
				throw (Exception)Activator.CreateInstance( m_exceptionType );
			}
		}

		//read-only properties
		public override string Description {
			get {
				return "Value is required.  Throws " + m_exceptionType.FullName + " if validation fails.";
			}
		}

	}


	/// <summary>
	/// Ensures that a string variable is no greater than the input length.  Can be
	/// applied to:
	/// 
	///    - Strings
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=true, Inherited=true )]
	public class StringMaxLengthConstraintAttribute : ConstraintAttribute {
		protected int m_length;

		public StringMaxLengthConstraintAttribute( int length ) : this( length, typeof( ArgumentOutOfRangeException ) ) { }

		public StringMaxLengthConstraintAttribute( int length, Type exceptionType ) {
			m_length = length;
			m_exceptionType = exceptionType;
		}
		
		public override void Validate( Object theValue ) {
			//null is not constrained
			if ( theValue == null || theValue.ToString().Length <= m_length ) {
				return;
			}

			//throw
			throw (Exception)Activator.CreateInstance( m_exceptionType );
		}

		//read-only properties
		public override string Description {
			get {
				return "String must be no greater than " + m_length + " characters.  Throws " + m_exceptionType.FullName + " if validation fails.";
			}
		}

		/// <summary>
		/// Exposes the limit so callers can size inputs without catching the exception.
		/// </summary>
		public int maxLength {
			get {
				return m_length;
			}
		}
	}

	#endregion
}

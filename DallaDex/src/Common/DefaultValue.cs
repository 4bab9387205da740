using System;
using System.Reflection;

namespace Common {
	/// <summary>
	/// Specifies the default value that is applied to a field.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true )]
	public class DefaultValue : System.Attribute {
		/// <summary>
		/// Stored as given and assigned as is, so it must already be of the field's exact type.
		/// </summary>
		private Object m_defaultVal;

		public DefaultValue( Object defaultVal ) {
			m_defaultVal = defaultVal;
		}

		public Object defaultValue {
			get {
				return m_defaultVal;
			}
		}

		public string description {
			get {
				return m_defaultVal.ToString();
			}
		}


		/// <summary>
		/// Applies the default values to the fields of an object.  It checks for the default values,
		/// and then applies them.  Only applies those values in which the DefaultValue attribute is
		/// specified.
		/// 
		/// This code has not been checked with static fields, so they are not affected.
		/// </summary>
		public static void ApplyFieldDefaults( Object obj ) {
			ApplyFieldDefaults( obj, obj.GetType() );
		}

		/// <summary>
		/// Base types are handled first so that a derived class's defaults win over its bases'.
		/// </summary>
		public static void ApplyFieldDefaults( Object obj, Type type ) {
			if ( type != typeof( Object ) ) {
				ApplyFieldDefaults( obj, type.BaseType );
			}
			
			DefaultValue defVal;
			foreach( FieldInfo field in type.GetFields( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance ) ) {
				defVal = (DefaultValue)Attribute.GetCustomAttribute( field, typeof( DefaultValue ) );
				if ( defVal != null ) {
					// Runs on every call, overwriting any value set earlier, such as one set in a
					// constructor.
					field.SetValue( obj, defVal.defaultValue );
				}
			}
		}



	}
}

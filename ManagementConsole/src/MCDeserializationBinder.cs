/*
 * Guards the deserializer that reloads saved console data. BindToType resolves each stored type
 * name, and IsPermittedType accepts a type only if it comes from this assembly or the
 * business-objects assembly, or is on a short list of primitive, enum, string and simple
 * collection types; anything else stops loading with a SerializationException.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;

namespace ManagementConsole
{
	/// <summary>
	/// Maps serialized console types onto the currently loaded console assembly.
	/// </summary>
	internal sealed class MCDeserializationBinder : System.Runtime.Serialization.SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			string curAssembly = System.Reflection.Assembly.GetExecutingAssembly().FullName;
			// Names with this prefix are rebound to the running assembly's full name, so a stored
			// name with another version still resolves here.
			if (assemblyName.StartsWith("JalvoNex"))  //always use what it serialized if it's a console framework types and methods
			{
				assemblyName = curAssembly;
			}

			// This Type.GetType overload gives null, not an exception, for an unknown type; the
			// check below turns that into a SerializationException.
			Type returnType = Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));

			if (returnType == null || !IsPermittedType(returnType))
			{
				throw new SerializationException(String.Format("Unexpected type in console data: {0}", typeName));
			}

			return returnType;
		}

		private static bool IsPermittedType(Type type)
		{
			// Arrays are judged by their innermost element type: int[][] passes because int is
			// primitive.
			while (type.IsArray)
			{
				type = type.GetElementType();
			}

			Assembly assembly = type.Assembly;
			if (assembly == typeof(MCDeserializationBinder).Assembly ||
				assembly == typeof(DallaDex.Management.BusinessObjects.ManagedAppSummary).Assembly)
			{
				return true;
			}

			return type.IsPrimitive || type.IsEnum ||
				type == typeof(string) || type == typeof(decimal) ||
				type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid) ||
				type == typeof(Hashtable) || type == typeof(ArrayList);
		}


	}
}

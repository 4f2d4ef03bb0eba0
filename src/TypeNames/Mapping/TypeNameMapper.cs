using System;

namespace TypeNames.Mapping
{
    /// <summary>
    /// Turns a one-letter type code into a type name for one target language. Unknown codes come
    /// back unchanged, and a null code throws at ToUpper.
    /// </summary>
    public abstract class TypeNameMapper
    {
        public abstract System.String Map(System.String typeCode);
    }
    public class CppTypeMapper : TypeNameMapper
    {
        public override System.String Map(System.String typeCode)
        {
            System.String types = typeCode;
            // Matching ignores case, so "c*" and "C*" give the same result.
            switch (typeCode.ToUpper())
            {
                case "C":
                    types = "char";
                    break;
                case "C*":
                    types = "char*";
                    break;
                case "D":
                    types = "double";
                    break;
                case "D*":
                    types = "double*";
                    break;
                case "F":
                    types = "float";
                    break;
                case "F*":
                    types = "float*";
                    break;
                case "I":
                    types = "int";
                    break;
                case "I*":
                    types = "int*";
                    break;
                case "L":
                    types = "long int";
                    break;
                case "S":
                    types = "short int";
                    break;
            }
            return types;
        }
    }

    public class CppStringTypeMapper : TypeNameMapper
    {
        public override System.String Map(System.String typeCode)
        {
            System.String types = typeCode;
            switch (typeCode.ToUpper())
            {
                case "C":
                    types = "char";
                    break;
                case "C*":
                    types = "char*";
                    break;
                case "D":
                    types = "double";
                    break;
                case "D*":
                    types = "double*";
                    break;
                case "F":
                    types = "float";
                    break;
                case "F*":
                    types = "float*";
                    break;
                case "I":
                    types = "int";
                    break;
                case "I*":
                    types = "int*";
                    break;
                case "L":
                    types = "long int";
                    break;
                // Same table as CppTypeMapper except that S maps to string instead of short int.
                case "S":
                    types = "string";
                    break;
            }
            return types;
        }
    }
    public class GeneralTypeMapper : TypeNameMapper
    {
        public override System.String Map(System.String typeCode)
        {
            // Case matters only for s and S, which are checked before the case-folding switch.
            // Lowercase gives string and uppercase gives String.
            System.String types = typeCode;
            if (typeCode == "s")
            {
                types = "string";
                return types;
            }
            if (typeCode == "S")
            {
                types = "String";
                return types;
            }
            switch (typeCode.ToUpper())
            {
                case "B":
                    types = "bool";
                    break;
                case "C":
                    types = "char";
                    break;
                case "D":
                    types = "double";
                    break;
                case "F":
                    types = "float";
                    break;
                case "I":
                    types = "int";
                    break;
                case "L":
                    types = "long";
                    break;
                case "U":
                    types = "uint";
                    break;
            }
            return types;
        }
    }
    public class JavaTypeMapper : TypeNameMapper
    {
        public override System.String Map(System.String typeCode)
        {
            System.String types = typeCode;
            switch (typeCode.ToUpper())
            {
                case "B":
                    types = "boolean";
                    break;
                case "C":
                    types = "char";
                    break;
                case "D":
                    types = "double";
                    break;
                case "F":
                    types = "float";
                    break;
                case "I":
                    types = "int";
                    break;
                case "L":
                    types = "long";
                    break;
                case "S":
                    types = "String";
                    break;
            }
            return types;
        }
    }

    public class VbaTypeMapper : TypeNameMapper
    {
        public override System.String Map(System.String typeCode)
        {
            System.String types = typeCode;
            switch (typeCode.ToUpper())
            {
                case "B":
                    types = "Boolean";
                    break;
                case "I":
                    types = "Integer";
                    break;
                case "L":
                    types = "Long";
                    break;
                case "D":
                    types = "Double";
                    break;
                case "C":
                    types = "Currency";
                    break;
                case "O":
                    types = "Object";
                    break;
                case "S":
                    types = "String";
                    break;
                case "V":
                    types = "Variant";
                    break;
            }
            return types;
        }
    }
    public class VbScriptTypeMapper : TypeNameMapper
    {
        public override System.String Map(System.String typeCode)
        {
            System.String types = typeCode;
            switch (typeCode.ToUpper())
            {
                case "B":
                    types = "Boolean";
                    break;
                case "I":
                    types = "Integer";
                    break;
                case "L":
                    types = "Long";
                    break;
                case "D":
                    types = "Double";
                    break;
                case "C":
                    types = "Currency";
                    break;
                case "O":
                    types = "Object";
                    break;
                case "S":
                    types = "String";
                    break;
                case "V":
                    types = "Variant";
                    break;
            }
            return types;
        }
    }
}

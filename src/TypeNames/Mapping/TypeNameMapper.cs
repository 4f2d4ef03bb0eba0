/*
 * Translates short type codes into type names for several target languages behind one abstract Map
 * method. Each mapper upper-cases the code before matching, so lowercase codes work, and returns
 * the input unchanged when no case matches. The tables differ per language, for example in what S,
 * L and C become. A null code fails in ToUpper with a NullReferenceException.
 */
using System;

namespace TypeNames.Mapping
{
    public abstract class TypeNameMapper
    {
        /// <summary>
        /// Callers pick a subclass to choose the target language; every table here is keyed by one-
        /// or two-character codes.
        /// </summary>
        public abstract System.String Map(System.String typeCode);
    }
    public class CppTypeMapper : TypeNameMapper
    {
        public override System.String Map(System.String typeCode)
        {
            System.String typeName = typeCode;
            // ToUpper uses the current culture, so lowercase matching follows that culture's
            // casing rules. Pointer forms exist only for C, D, F and I: "i*" gives "int*", but
            // "L*" is returned as "L*".
            switch (typeCode.ToUpper())
            {
                case "C":
                    typeName = "char";
                    break;
                case "C*":
                    typeName = "char*";
                    break;
                case "D":
                    typeName = "double";
                    break;
                case "D*":
                    typeName = "double*";
                    break;
                case "F":
                    typeName = "float";
                    break;
                case "F*":
                    typeName = "float*";
                    break;
                case "I":
                    typeName = "int";
                    break;
                case "I*":
                    typeName = "int*";
                    break;
                case "L":
                    typeName = "long int";
                    break;
                // S maps to short int here, the only entry that differs from CppStringTypeMapper.
                case "S":
                    typeName = "short int";
                    break;
            }
            // Examples: "d*" gives "double*", while "q" comes back as "q".
            return typeName;
        }
    }

    /// <summary>
    /// Uses the same C++ table but reads S as string, so "s" and "S" both give string.
    /// </summary>
    public class CppStringTypeMapper : TypeNameMapper
    {
        public override System.String Map(System.String typeCode)
        {
            System.String typeName = typeCode;
            switch (typeCode.ToUpper())
            {
                case "C":
                    typeName = "char";
                    break;
                case "C*":
                    typeName = "char*";
                    break;
                case "D":
                    typeName = "double";
                    break;
                case "D*":
                    typeName = "double*";
                    break;
                case "F":
                    typeName = "float";
                    break;
                case "F*":
                    typeName = "float*";
                    break;
                case "I":
                    typeName = "int";
                    break;
                case "I*":
                    typeName = "int*";
                    break;
                case "L":
                    typeName = "long int";
                    break;
                case "S":
                    typeName = "string";
                    break;
            }
            return typeName;
        }
    }
    public class GeneralTypeMapper : TypeNameMapper
    {
        public override System.String Map(System.String typeCode)
        {
            System.String typeName = typeCode;
            // These exact, case-sensitive checks run before the switch, so lowercase s gives
            // string and uppercase S gives String; the switch itself has no S case.
            if (typeCode == "s")
            {
                typeName = "string";
                return typeName;
            }
            if (typeCode == "S")
            {
                typeName = "String";
                return typeName;
            }
            // This table has no pointer codes: "c*" is returned unchanged, while "u" gives uint.
            switch (typeCode.ToUpper())
            {
                case "B":
                    typeName = "bool";
                    break;
                case "C":
                    typeName = "char";
                    break;
                case "D":
                    typeName = "double";
                    break;
                case "F":
                    typeName = "float";
                    break;
                case "I":
                    typeName = "int";
                    break;
                case "L":
                    typeName = "long";
                    break;
                case "U":
                    typeName = "uint";
                    break;
            }
            return typeName;
        }
    }
    public class JavaTypeMapper : TypeNameMapper
    {
        public override System.String Map(System.String typeCode)
        {
            System.String typeName = typeCode;
            switch (typeCode.ToUpper())
            {
                // B gives boolean here, and S gives String whatever its case.
                case "B":
                    typeName = "boolean";
                    break;
                case "C":
                    typeName = "char";
                    break;
                case "D":
                    typeName = "double";
                    break;
                case "F":
                    typeName = "float";
                    break;
                case "I":
                    typeName = "int";
                    break;
                case "L":
                    typeName = "long";
                    break;
                case "S":
                    typeName = "String";
                    break;
            }
            return typeName;
        }
    }

    /// <summary>
    /// Here C maps to Currency rather than char, and O and V give Object and Variant.
    /// </summary>
    public class VbaTypeMapper : TypeNameMapper
    {
        public override System.String Map(System.String typeCode)
        {
            System.String typeName = typeCode;
            switch (typeCode.ToUpper())
            {
                case "B":
                    typeName = "Boolean";
                    break;
                case "I":
                    typeName = "Integer";
                    break;
                case "L":
                    typeName = "Long";
                    break;
                case "D":
                    typeName = "Double";
                    break;
                case "C":
                    typeName = "Currency";
                    break;
                case "O":
                    typeName = "Object";
                    break;
                case "S":
                    typeName = "String";
                    break;
                case "V":
                    typeName = "Variant";
                    break;
            }
            return typeName;
        }
    }
    /// <summary>
    /// Same table as VbaTypeMapper: the same eight codes map to the same names.
    /// </summary>
    public class VbScriptTypeMapper : TypeNameMapper
    {
        public override System.String Map(System.String typeCode)
        {
            System.String typeName = typeCode;
            switch (typeCode.ToUpper())
            {
                case "B":
                    typeName = "Boolean";
                    break;
                case "I":
                    typeName = "Integer";
                    break;
                case "L":
                    typeName = "Long";
                    break;
                case "D":
                    typeName = "Double";
                    break;
                case "C":
                    typeName = "Currency";
                    break;
                case "O":
                    typeName = "Object";
                    break;
                case "S":
                    typeName = "String";
                    break;
                case "V":
                    typeName = "Variant";
                    break;
            }
            // An unmatched code such as "x" comes back as "x" with its original case, because
            // typeName starts as the input.
            return typeName;
        }
    }
}

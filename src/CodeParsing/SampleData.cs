/*
 * Declares members that do no work. The methods are stubs that return fixed values, and the
 * properties sit over three fields in read-write, read-only and write-only forms. One method
 * parameter and one property are typed as a four-level nested generic.
 */
using System.Collections.Generic;
using Microsoft.VisualBasic;

namespace CodeParsing
{
    public class SampleData
    {
        public void Touch()
        {
        }
        
        public void Configure(int first, int second)
        {
        }
        
        /// <summary>
        /// The parameter type nests generics four deep, so its commas sit inside angle brackets,
        /// while the comma before "int count" does not.
        /// </summary>
        public void Process(System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>>> items, int count)
        {
        }
        
        /// <summary>
        /// Returns true for every index, and Compute returns 0 for every input.
        /// </summary>
        public bool IsValid(int index)
        {
            return true;
        }
        
        public int Compute(int first, int second, int third)
        {
            return 0;
        }

        private string title;

        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
            }
        }

        /// <summary>
        /// Shared by ReadOnlyValue, Value, ValueSnapshot, WriteOnlyValue, ValueAlias and
        /// ValueMirror, so setting WriteOnlyValue to "a" makes every readable one of them return
        /// "a".
        /// </summary>
        private string value;

        public string ReadOnlyValue
        {
            get
            {
                return this.value;
            }
        }

        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        public string ValueSnapshot
        {
            get
            {
                return this.value;
            }
        }

        public string WriteOnlyValue
        {
            set
            {
                this.value = value;
            }
        }

        public string ValueAlias
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        public System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>>> Groups
        {
            get
            {
                return this.groups;
            }
            set
            {
                this.groups = value;
            }
        }

        /// <summary>
        /// Backing field for Groups; a field may be declared after the property that uses it.
        /// </summary>
        private System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>>> groups;

        public string ValueMirror
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }
    }

    /// <summary>
    /// Has no members beyond those inherited from object.
    /// </summary>
    public class PlaceholderType
    {
    }
}

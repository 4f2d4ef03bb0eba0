/*
 * Lets a class choose the label the PropertyGrid shows for each of its properties. The converter
 * returns the object's properties, each wrapped in a descriptor. That descriptor forwards
 * everything to the wrapped one except DisplayName, which uses the PropertyDisplayNameAttribute
 * text when the property has one. A class opts in through the TypeConverter attribute, as
 * OptionFontViewModel does.
 */
using System;
using System.ComponentModel;

namespace TextDemo.option
{
    /// <summary>
    /// Allowed only on properties. AllowMultiple keeps its default of false, so a property carries
    /// at most one display name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    class PropertyDisplayNameAttribute : Attribute
    {
        private string m_displayName;

        public PropertyDisplayNameAttribute(string displayName)
        {
            this.m_displayName = displayName;
        }

        public string DisplayName
        {
            get
            {
                return this.m_displayName;
            }
        }
    }

    public class PropertyDisplayConverter : TypeConverter
    {
        public PropertyDisplayConverter() : base()
        {
            
        }

        /// <summary>
        /// OptionFontViewModelのプロパティをすべて取得
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, 
            object value, 
            Attribute[] attributes)
        {
            // The grid's attribute filter is applied here. This is how Error, marked
            // Browsable(false), stays out of the list.
            PropertyDescriptorCollection original
                = TypeDescriptor.GetProperties(value, attributes, true);

            PropertyDescriptorCollection customized 
                = new PropertyDescriptorCollection(null);
            
            // 各プロパティを表示名対応の記述子で包む
            foreach (PropertyDescriptor prop in original)
            {
                // Wraps each property in its original order; no property is added or dropped.
                customized.Add(new PropertyDisplayPropertyDescriptor(prop));
            }

            return customized;
        }

        /// <summary>
        /// Returning true is what makes the grid call GetProperties above.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }

    /// <summary>
    ///  プロパティ記述子
    /// </summary>
    public class PropertyDisplayPropertyDescriptor : PropertyDescriptor
    {
        PropertyDescriptor m_PropDesc;

        /// <summary>
        /// The base constructor copies the wrapped descriptor's name and attributes.
        /// </summary>
        public PropertyDisplayPropertyDescriptor(PropertyDescriptor propDesc)
            : base(propDesc)
        {
            m_PropDesc = propDesc;
        }

        /// <summary>
        /// Each override below forwards to the wrapped descriptor, so reads and writes still go
        /// through the real property, including the setter that raises Changed.
        /// </summary>
        public override bool CanResetValue(object component)
        {
            return m_PropDesc.CanResetValue(component);
        }

        public override Type ComponentType
        {
            get
            {
                return m_PropDesc.ComponentType;
            }
        }

        public override object GetValue(object component)
        {
            return m_PropDesc.GetValue(component);
        }

        public override string Description
        {
            get
            {
                return m_PropDesc.Description;
            }
        }

        public override string Category
        {
            get
            {
                return m_PropDesc.Category;
            }
        }

        public override bool IsReadOnly
        {
            get { return m_PropDesc.IsReadOnly; }
        }

        public override void ResetValue(object component)
        {
            m_PropDesc.ResetValue(component);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return m_PropDesc.ShouldSerializeValue(component);
        }

        public override void SetValue(object component, object value)
        {
            m_PropDesc.SetValue(component, value);
        }

        public override Type PropertyType
        {
            get
            {
                return m_PropDesc.PropertyType;
            }
        }

        public override string DisplayName
        {
            get
            {
                // The attribute has no Default field, so the lookup returns null when the property
                // lacks it. The name then falls back to the wrapped descriptor's DisplayName.
                PropertyDisplayNameAttribute att = (PropertyDisplayNameAttribute)(m_PropDesc.Attributes[typeof(PropertyDisplayNameAttribute)]);
                if (att != null)
                {
                    return att.DisplayName;
                }
                else
                {
                    return m_PropDesc.DisplayName;
                }
            }
        }
    }
}

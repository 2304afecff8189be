using System;
using System.Reflection;

namespace SecuritySystem
{
    /// <summary>
    /// Reads the program assembly's title, company and product attributes.
    /// </summary>
    static class GetAssemblyInfo
    {
        public static string AssemblyTitle
        {
            get { return ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(typeof(GetAssemblyInfo).Assembly, typeof(AssemblyTitleAttribute))).Title; }
        }

        public static string AssemblyCompany
        {
            get { return ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(typeof(GetAssemblyInfo).Assembly, typeof(AssemblyCompanyAttribute))).Company; }
        }

        public static string AssemblyProduct
        {
            get { return ((AssemblyProductAttribute)Attribute.GetCustomAttribute(typeof(GetAssemblyInfo).Assembly, typeof(AssemblyProductAttribute))).Product; }
        }
    }
}

using System;
using System.Reflection;
using System.Text.RegularExpressions;

namespace BELNETEC.Utilities
{
    /// <summary>
    /// Written from its callers (Logger, MainForm, the business managers): the per-user data folder
    /// "&lt;ApplicationData&gt;\&lt;company&gt;\&lt;product&gt;" of the entry assembly, in the backslash form that they split on.
    /// </summary>
    public static class AppDataFolderUtils
    {
        /// <summary>
        /// If true the company name is taken from AssemblyCopyright ("Copyright © BELNETEC 2012" gives "BELNETEC")
        /// instead of AssemblyCompany.
        /// </summary>
        public static bool CompanyNameFromCopyright { get; set; }

        public static string GetAppDataPathCP()
        {
            Assembly asm = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            string company = null;
            if (CompanyNameFromCopyright)
            {
                var copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyCopyrightAttribute));
                if (copyright != null)
                    company = Regex.Replace(copyright.Copyright, @"Copyright|©|\(c\)|\d", "").Trim(' ', ',', '.', '-');
            }
            else
            {
                var comp = (AssemblyCompanyAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyCompanyAttribute));
                if (comp != null)
                    company = comp.Company.Trim();
            }
            var product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyProductAttribute));
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                + "\\" + (string.IsNullOrEmpty(company) ? "BELNETEC" : company)
                + "\\" + (product == null || string.IsNullOrEmpty(product.Product) ? asm.GetName().Name : product.Product);
        }
    }
}

/*
 * Parses text such as "a=1&b=2" into a Hashtable that maps each key to its value.
 */
using System;
using System.Collections;
using System.Windows;
using Telerik.Windows.Controls;

namespace Reports.ReportCommon
{
    //all hotels can be used,so,"common" not "business"
    public static class CommStaticMethod
    {
        public static Hashtable HyperLinkToDictionary(String hyperLink)
        {
            Hashtable dictionary = new Hashtable();
            String[] strs = hyperLink.Split('&');
            foreach (String key in strs)
            {
                String[] kv = key.Split('=');
                // A repeated key throws ArgumentException and a pair without '=' throws
                // IndexOutOfRangeException. Any text after a second '=' is dropped, so "b=x=y"
                // stores "x".
                dictionary.Add(kv[0], kv[1]);
            }
            return dictionary;
        }
    }
}

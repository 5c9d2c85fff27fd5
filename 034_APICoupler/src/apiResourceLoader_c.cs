/*
 * Builds a WPF resource dictionary for a named string set by prefixing the name with the path from
 * the UI culture setup and merging in the resulting XAML dictionary.
 */
using System;
using System.Windows;
using CoreInterface;
using CouplingBase;

namespace APICoupler
{
    public class apiResourceLoader_c
    {
        protected IWpfRes m_wpfres;
        protected ResourceDictionary m_resourceDictionary;

        //-------------------------------------------------------------------
        // Load the culture specific dictionary and merge it
        //-------------------------------------------------------------------
        public apiResourceLoader_c(string stringDictionary)
        {
            m_wpfres = new ResourceCoupler_c();
            m_resourceDictionary = new ResourceDictionary();

            ResourceDictionary dictionary = new ResourceDictionary();
            string source = m_wpfres.SetupUiCulture();
            // With a prefix P from SetupUiCulture and the name PMDictionary, the source becomes P
            // followed by PMDictionary.xaml; RelativeOrAbsolute accepts either kind of path.
            source = source + stringDictionary + ".xaml";
            dictionary.Source = new Uri(source, UriKind.RelativeOrAbsolute);
            // Merging makes the loaded entries resolvable through m_resourceDictionary, which the
            // property exposes.
            m_resourceDictionary.MergedDictionaries.Add(dictionary);
            System.GC.KeepAlive(this);
        }

        public ResourceDictionary resourceDictionary
        {
            get { return m_resourceDictionary; }
        }
    }
}

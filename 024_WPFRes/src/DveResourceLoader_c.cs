using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CoreInterface;

namespace WPFRes
{
    /// <summary>
    /// Fills an element's resources with the shared page dictionary (selection and theme
    /// brushes, the What's New button style, the message box texts) and hands the dictionary to
    /// the resource coupler, so later pages reuse it. The brushes are left unfrozen: the pages
    /// recolour them from the host's settings.
    /// </summary>
    public class DveResourceLoader_c
    {
        public DveResourceLoader_c(FrameworkElement element, IWpfRes res)
        {
            ResourceDictionary dictionary = res.Dictionary ?? CreateDictionary();
            element.Resources = dictionary;
            res.Dictionary = dictionary;
        }

        public static ResourceDictionary CreateDictionary()
        {
            ResourceDictionary dictionary = new ResourceDictionary();
            string[] selectionColors = { "#FF4040", "#40A0FF", "#40C040", "#FF8000", "#C040C0", "#00C0C0" };
            for (int i = 0; i < selectionColors.Length; i++)
                dictionary["Selection" + (i + 1) + "Color"] = Brush(selectionColors[i]);
            dictionary["PMBackground"] = Brush("#F0F0F0");
            dictionary["PMTitleBack"] = Brush("#F0F0F0");
            dictionary["PMTitleBorder"] = Brush("#F0F0F0");
            dictionary["PMGroupBoxBack"] = Brush("#FFFFFF");
            dictionary["PMGroupBoxHeaderBack"] = Brush("#FFFFFF");
            dictionary["PMGroupBoxBorder"] = Brush("#A0A0A0");
            dictionary["PMText"] = Brush("#000000");
            dictionary["PMTitleText"] = Brush("#000000");

            Style whatsNew = new Style(typeof(Button));
            whatsNew.Setters.Add(new Setter(ContentControl.ContentProperty, "?"));
            dictionary["PMButtonWhatsNew"] = whatsNew;

            dictionary["AskAgain"] = "Don't ask again";
            dictionary["ShowAgain"] = "Don't show again";
            dictionary["Yes_Button"] = "Yes";
            dictionary["No_Button"] = "No";
            dictionary["OK_Button"] = "OK";
            dictionary["Cancel_Button"] = "Cancel";
            dictionary["WhatsNew_Button"] = "What's New";
            dictionary["Default"] = "Default";
            return dictionary;
        }

        static SolidColorBrush Brush(string color)
        {
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(color));
        }
    }

    /// <summary>
    /// Adds the shared dictionary and the annotation palettes' texts, border styles and style
    /// preview template to an on-screen annotation window, keeping the window's own resources.
    /// </summary>
    public class AnnotationResourceLoader_c
    {
        public AnnotationResourceLoader_c(Window window, IWpfRes res)
        {
            ResourceDictionary dictionary = res.Dictionary ?? DveResourceLoader_c.CreateDictionary();
            res.Dictionary = dictionary;
            window.Resources.MergedDictionaries.Add(dictionary);
            window.Resources.MergedDictionaries.Add((ResourceDictionary)Application.LoadComponent(
                new System.Uri("/WPFRes;component/src/AnnotationResources.xaml", System.UriKind.Relative)));
        }
    }

    /// <summary>
    /// Created by the preload coupler so this assembly is loaded before the first command.
    /// </summary>
    public class LoadWpfRes_c
    {
        public LoadWpfRes_c()
        {
        }
    }
}

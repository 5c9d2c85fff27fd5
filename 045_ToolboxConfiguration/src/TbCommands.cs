/*
 * Declares the library page's commands as shared static instances, so menus and command bindings
 * refer to the same objects. A RoutedUICommand has no behavior of its own. The element that adds a
 * CommandBinding for one of these instances supplies its Executed and CanExecute handlers.
 */
using System.Windows.Input;

namespace ToolboxConfiguration
{
    /// <summary>
    /// Commands of the library page, offered in the tree's context menu.
    /// </summary>
    public static class TbCommands
    {
        /// <summary>
        /// The first argument is the text a menu item shows, the second is the command's name and
        /// the third is the type that owns it.
        /// </summary>
        public static readonly RoutedUICommand ImportCommand = new RoutedUICommand("Import Data...", "Import", typeof(TbCommands));
        public static readonly RoutedUICommand ExportCommand = new RoutedUICommand("Export Data...", "Export", typeof(TbCommands));
        public static readonly RoutedUICommand CreateConfigsCommand = new RoutedUICommand("Create Configurations", "CreateConfigs", typeof(TbCommands));
        public static readonly RoutedUICommand CutCommand = new RoutedUICommand("Cut", "Cut", typeof(TbCommands));
        public static readonly RoutedUICommand CopyCommand = new RoutedUICommand("Copy", "Copy", typeof(TbCommands));
        public static readonly RoutedUICommand PasteCommand = new RoutedUICommand("Paste", "Paste", typeof(TbCommands));
        public static readonly RoutedUICommand RenameCommand = new RoutedUICommand("Rename", "Rename", typeof(TbCommands));
        public static readonly RoutedUICommand DeleteCommand = new RoutedUICommand("Delete", "Delete", typeof(TbCommands));
        public static readonly RoutedUICommand NewFolderCommand = new RoutedUICommand("New Folder", "NewFolder", typeof(TbCommands));
        public static readonly RoutedUICommand AddFileCommand = new RoutedUICommand("Add File...", "AddFile", typeof(TbCommands));
        public static readonly RoutedUICommand DumpCommand = new RoutedUICommand("Dump", "Dump", typeof(TbCommands));
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows;
using CoreInterface;


namespace CouplingBase
{
	public class ResourceCoupler_c : IWpfRes
	{
		// This is called when the owner is being destructed. Do not use it
		// as the way to decrease the reference count (like Remove()) since we
		// don't want to keep track that an object is released twice.
		public virtual void RemoveToolTipReference()
		{
			// Only a DVE page owner holds tool tips; other owners are left untouched.
			if (m_owner != null)
			{
				if (m_owner is DveSupport.DVEPage_c)
				{
					(m_owner as DveSupport.DVEPage_c).ClearToolTip();
				} // end if
			} // end if

			GC.KeepAlive(this);
		} // end

		// Use this ResourceCoupler_c to create the ResourceDictionary that we
		// will fill with the appropriate tool tips for our controls or dialog
		// on the XamlBoss Control Container side (ToolTipDictionary). We need to create it
		// on this side, because we need a reference to it on this side.
		//


		public ResourceCoupler_c()
		{
			m_owner = null;
			m_dictionary = null;
		} // end

		public virtual object Owner
		{
			set
			{
				m_owner = value;
			} // set
			get
			{
				return m_owner;
			} // get
		} // end

		public virtual ResourceDictionary Dictionary
		{
			set
			{
				m_dictionary = value;
			} // set
			get
			{
				return m_dictionary;
			} // get
		} // end

		/// <summary>
		/// The folder a dictionary's name is joined to: lang\&lt;language&gt;\ beside the assemblies,
		/// in the language of the host's user interface (the thread's culture), English where that
		/// language has no folder.
		/// </summary>
		public virtual string SetupUiCulture()
		{
			CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
			string lang = Path.Combine(Path.GetDirectoryName(typeof(ResourceCoupler_c).Assembly.Location), "lang");
			string folder = Path.Combine(lang, (culture.IsNeutralCulture ? culture : culture.Parent).EnglishName.ToLowerInvariant());
			return (Directory.Exists(folder) ? folder : Path.Combine(lang, "english")) + Path.DirectorySeparatorChar;
		} // end

		/// <summary>
		/// Starts the key's timing, going on from the time it has gathered.
		/// </summary>
		public virtual void IncrementalTimerStartHelper(string key)
		{
			CmdInterface.PerformanceTimer.startTimer(key, true);
		} // end

		/// <summary>
		/// Pauses the key's timing; a later start goes on from the time gathered.
		/// </summary>
		public virtual void IncrementalTimerPauseHelper(string key)
		{
			CmdInterface.PerformanceTimer.stopTimer(key, true);
		} // end

		/// <summary>
		/// The host's main window: the main window of this process.
		/// </summary>
		public virtual nint MainWindowHandle()
		{
			return System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
		} // end

		private object m_owner;
		private ResourceDictionary m_dictionary;
	} // end
} // end

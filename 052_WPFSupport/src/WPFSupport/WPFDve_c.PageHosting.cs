using System;
using System.Runtime.InteropServices;
using DveSupport;

namespace WPFSupport;

/// <summary>
/// Hosting a command page in the host's property sheet: the native sheet and page are made for the
/// page, the native page keeps a handle to this object, and the page's options go to the native
/// page.
/// </summary>
public partial class WPFDve_c
{
	private const uint WPFSheetSize = 1224;
	private const uint WPFPageSize = 19328;

	private bool m_pinned;

	public unsafe WPFDve_c(DVEPage_c page)
	{
		m_dvePage = page;
		m_dialogTemplate = (DLGTEMPLATE*)Module1.@new(18uL);
		m_template = (myTemplate*)Module1.@new(26uL);
		m_sheet = (WPFSheet_c*)Module1.DveSheetConstruct((uiDveSheet_c*)Module1.@new(WPFSheetSize), null);
		m_page = (WPFPage_c*)Module1.DvePageConstruct((uiDvePage_c*)Module1.@new(WPFPageSize), m_dialogTemplate,
			null, null, default(blockType_e), 0, null, 0, 0, null);
		// The native page's first slot holds this object, for GetDveObject.
		*(long*)m_page = (long)GCHandle.ToIntPtr(GCHandle.Alloc(this));
		Module1.DveSheetAddPage((uiDveSheet_c*)m_sheet, (uiDvePage_c*)m_page);
		Module1.DveSheetCreate((uiDveSheet_c*)m_sheet, 0, null);
		IntPtr window = Module1.PageWindow(m_page);
		if (window != IntPtr.Zero)
			page.ParentHwnd = window;
	}

	public unsafe void setPinned([MarshalAs(UnmanagedType.U1)] bool pinned)
	{
		m_pinned = pinned;
		Module1.SetPageOption(m_page, "Pinned", pinned ? 1 : 0);
		GC.KeepAlive(this);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool getPinned()
	{
		return m_pinned;
	}

	public unsafe void wantSelectTangencyInRMBOptions([MarshalAs(UnmanagedType.U1)] bool want)
	{
		Module1.SetPageOption(m_page, "SelectTangency", want ? 1 : 0);
		GC.KeepAlive(this);
	}

	public unsafe void wantSelectLoopInRMBOptions([MarshalAs(UnmanagedType.U1)] bool want)
	{
		Module1.SetPageOption(m_page, "SelectLoop", want ? 1 : 0);
		GC.KeepAlive(this);
	}

	public unsafe void wantSelectMidPointInRMBOptions([MarshalAs(UnmanagedType.U1)] bool want)
	{
		Module1.SetPageOption(m_page, "SelectMidPoint", want ? 1 : 0);
		GC.KeepAlive(this);
	}

	public unsafe void wantChainSelect(int chain)
	{
		Module1.SetPageOption(m_page, "ChainSelect", chain);
		GC.KeepAlive(this);
	}

	public unsafe void setIsRunningEditSketch([MarshalAs(UnmanagedType.U1)] bool running)
	{
		Module1.SetPageOption(m_page, "RunningEditSketch", running ? 1 : 0);
		GC.KeepAlive(this);
	}
}

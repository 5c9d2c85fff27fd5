/*
 * Holds a managed DVEPage_c alongside native sheet, page and template pointers, and passes title
 * clicks, button enabling and closing on to Module1. Close shuts the managed page first and closes
 * the native sheet only while DveDeleted is false. Dispose and Destroy both go through
 * ReleaseTemplates, which nulls each freed pointer so that a repeated call deletes nothing twice.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using CmdInterface;
using DveSupport;

namespace WPFSupport;

public partial class WPFDve_c : IDisposable
{
	private DVEPage_c m_dvePage;

	private unsafe DLGTEMPLATE* m_dialogTemplate;

	private unsafe WPFSheet_c* m_sheet;

	private unsafe WPFPage_c* m_page;

	private bool m_dveDeleted;

	private unsafe myTemplate* m_template;

	public DVEPage_c DvePage => m_dvePage;

	public unsafe uiDvePage_c* DvePagePtr => (uiDvePage_c*)m_page;

	public unsafe WPFPage_c* WPFPage => m_page;

	public bool DveDeleted
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return m_dveDeleted;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			m_dveDeleted = value;
		}
	}

	private void Destroy()
	{
		ReleaseTemplates();
	}

	private unsafe void ReleaseTemplates()
	{
		DLGTEMPLATE* dialogTemplate = m_dialogTemplate;
		if (dialogTemplate != null)
		{
			// The byte counts match the declared struct sizes: 18 for DLGTEMPLATE and 26 for
			// myTemplate.
			Module1.delete(dialogTemplate, 18uL);
			m_dialogTemplate = null;
		}
		myTemplate* template = m_template;
		if (template != null)
		{
			Module1.delete(template, 26uL);
			m_template = null;
		}
		GC.KeepAlive(this);
	}

	public unsafe void Close()
	{
		m_dvePage.Close();
		if (!m_dveDeleted)
		{
			Module1.CloseSheet(m_sheet);
		}
		GC.KeepAlive(this);
	}

	public unsafe void OnTitlePanelClicked()
	{
		WPFSheet_c* ptr = m_sheet;
		if (ptr != null)
		{
			Module1.HandleSheetTitleClicked((uiDveSheet_c*)ptr);
		}
		GC.KeepAlive(this);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool EnableButton(int buttonTypeIn, [MarshalAs(UnmanagedType.U1)] bool enable)
	{
		WPFPage_c* ptr = m_page;
		if (ptr != null)
		{
			bool result = Module1.EnablePageButton(ptr, buttonTypeIn, enable);
			GC.KeepAlive(this);
			return result;
		}
		GC.KeepAlive(this);
		// With no page attached, this reports false without making a native call.
		return false;
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Both branches release the templates, so the flag does not change what is freed.
		if (disposing)
		{
			ReleaseTemplates();
			return;
		}
		ReleaseTemplates();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}

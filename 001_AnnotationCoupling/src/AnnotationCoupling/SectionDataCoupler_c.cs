/*
 * Links a native section-data object to an on-screen window. The host supplies the data pointer
 * through BaseData and the window through OnScreenWnd, and the other members work through those
 * two fields. The rect calls and properties do nothing, or return a default, while the data
 * pointer is null. Writes to FirstSection and Mode are each followed by an amt call on the same
 * object.
 */
using System;
using AnnotationWPF;
using CmdInterface;
namespace AnnotationCoupling;
public unsafe class SectionDataCoupler_c : SectionInterface
{
	private BaseSectionData_c* m_actualData;

	private SectionUIOnScreen m_window = null;

	public unsafe SectionDataCoupler_c()
	{
		m_actualData = null;
		m_window = null;
	}

	public virtual void DataChanged()
	{
	}

	public virtual void HideWindow()
	{
		m_window.closeStylePopup();
		m_window.hideWindow();
		m_window.m_mousedOver = false;
	}

	public virtual unsafe void closeWPF()
	{
		if (m_window != null)
		{
			m_window.m_canClose = false;
			m_window.Close();
			// Clearing both fields after closing turns a second closeWPF call into a no-op and
			// sends the properties back to their defaults.
			m_window = null;
			m_actualData = null;
		}
	}

	public virtual unsafe void setCurrentRect(double left, double top, double width, double height)
	{
		if (m_actualData != null)
		{
			// Each value is cast to int first, truncating toward zero (10.7 becomes 10, -2.5
			// becomes -2), before it goes to art.
			double x = Module1.art((int)left);
			double y = Module1.art((int)top);
			double h = Module1.art((int)width);
			double v = Module1.art((int)height);
			Module1.bat((uiBaseSectionData_c*)m_actualData, x, y, h, v);
		}
		GC.KeepAlive(this);
	}

	public virtual unsafe void setPopupRect(double left, double top, double width, double height)
	{
		if (m_actualData != null)
		{
			double x = Module1.art((int)left);
			double y = Module1.art((int)top);
			double h = Module1.art((int)width);
			double v = Module1.art((int)height);
			Module1.baw((uiBaseSectionData_c*)m_actualData, x, y, h, v);
		}
		GC.KeepAlive(this);
	}

	/// <summary>
	/// Moves the pop-up to the point the host chose for it and shows it there; placed out, it
	/// keeps the host's side of that point.
	/// </summary>
	public virtual unsafe void PositionWindow(bool placeOut)
	{
		if (m_window != null && m_actualData != null)
		{
			double x, y;
			int side;
			// The three outputs are written through their addresses. The same data address is read
			// here as a uiBaseDataCoupler_c by a plain pointer cast.
			Module1.uiBaseDataCoupler_c_getPaletteAnchor((uiBaseDataCoupler_c*)m_actualData, &x, &y, &side);
			m_window.Left = x;
			m_window.Top = y;
			// When the window is not placed out, -1 is stored instead of the side.
			m_window.m_location = placeOut ? side : -1;
			m_window.reInitialize();
		}
		GC.KeepAlive(this);
	}

	public unsafe BaseSectionData_c* BaseData
	{
		set
		{
			m_actualData = value;
		}
	}

	public System.Windows.Window OnScreenWnd
	{
		set
		{
			// The as cast leaves m_window null when the window is not a SectionUIOnScreen, so
			// closeWPF and PositionWindow then skip it.
			m_window = value as SectionUIOnScreen;
		}
	}

	public virtual unsafe int FirstSection
	{
		get
		{
			if (m_actualData != null)
			{
				int result = Module1.bay((uiBaseSectionData_c*)m_actualData);
				GC.KeepAlive(this);
				return result;
			}
			GC.KeepAlive(this);
			return 0;
		}
		set
		{
			if (m_actualData != null)
			{
				Module1.bax((uiBaseSectionData_c*)m_actualData, value);
				Module1.amt((uiBaseDataCoupler_c*)m_actualData);
			}
			GC.KeepAlive(this);
		}
	}

	public virtual unsafe int Mode
	{
		get
		{
			if (m_actualData != null)
			{
				int result = Module1.bba((uiBaseSectionData_c*)m_actualData);
				GC.KeepAlive(this);
				return result;
			}
			GC.KeepAlive(this);
			// Without data, Mode reads as 1, while FirstSection reads as 0.
			return 1;
		}
		set
		{
			if (m_actualData != null)
			{
				Module1.baz((uiBaseSectionData_c*)m_actualData, value);
				Module1.amt((uiBaseDataCoupler_c*)m_actualData);
			}
			GC.KeepAlive(this);
		}
	}
}

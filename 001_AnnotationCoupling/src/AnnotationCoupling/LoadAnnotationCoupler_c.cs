/*
 * Creates one LoadAnnotationUi_c, one LoadAnnotationWindow_c and one LoadAnnotationOperation_c at
 * construction and holds each in a private field.
 */
using AnnotationOperation;
using AnnotationUI;
using AnnotationWPF;
using CouplingBase;
using IxreLor;

namespace AnnotationCoupling;
public class LoadAnnotationCoupler_c : LoadCouplingCoupler_c
{
	private LoadAnnotationUi_c m_ui;

	private LoadAnnotationWindow_c m_win;

	private LoadAnnotationOperation_c m_op;

	public LoadAnnotationCoupler_c()
	{
		m_ui = new LoadAnnotationUi_c();
		m_win = new LoadAnnotationWindow_c();
		m_op = new LoadAnnotationOperation_c();
	}
}

/*
 * Code-behind for the customer calling list view that only loads the control's XAML-defined
 * content through InitializeComponent.
 */
using System.Windows.Controls;
using System.Windows;
using BriviRen.Services.SurveyServices;
using BriviRen.Transformer.Survey;
using BriviRen.UserCtrls.DialogHelper;
using MivoLix.Views.Common;
using DevExpress.Xpf.Grid;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Win32;
using BriviRen.Framework;

namespace MivoLix.Views.Survey
{
	public partial class CustomerCallingListView : UserControl
	{
		public CustomerCallingListView()
		{
			InitializeComponent();
		}
	}
}

/*
 * Report condition for a year-to-date period chosen from a month combo and a year combo. SetDetail
 * reads name, id and params from JSON and marks the condition required if the params ask for it.
 * It fills the month list with twelve entries and the year list from the current year down to
 * 2005, each list starting with ItemMap.None. GetResult turns the two combo texts into a YtdVO,
 * and selection changes in either combo are published through the aggregator. Handle either clears
 * both combos or copies them from another YTD.
 */
using DevExpress.Xpf.Editors;
using BriviRen.Common;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report;
using BriviRen.Framework;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using BriviRen.Transformer.Report.VO;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Newtonsoft.Json.Linq;
using System;
using System.Text;
using System.Windows;
using ReportConditionStateEvent = BriviRen.Common.Report.Template.ReportConditionStateEvent;

namespace BriviRen.Report.Condition.ConditionTemplate
{
	public class YTD : YearToDateMaster, Caliburn.Micro.IHandle<object>
	{
		public YTD()
		{
			this.AutomaticCheck = false;
		}

		public override void SetDetail( string json )
		{
			var jobject = JObject.Parse( json );
			this.name = jobject["name"].ToString();
			this.id = jobject["id"].ToString();
			var prams = jobject["params"].ToString();

			this.gpName.Header = this.name;
			ParseParamsString( prams );

			gpName.Foreground = this.groupHeaderColor;

			// LoadLocal appends to the month and year lists without clearing them first.
			LoadLocal();
		}

		public virtual void Handle( object message )
		{
			if( message.GetType() == typeof( ClearConditionEvent ) )
			{
				this.cbxYear.Text = string.Empty;
				this.cbxMonth.Text = string.Empty;
			}
			else if( message.GetType() == typeof( ReportConditionStateEvent ) )
			{
				// Only a condition whose type is exactly YTD is copied, and the month is set
				// before the year.
				if( ( message as ReportConditionStateEvent ).condition.GetType() == typeof( YTD ) )
				{
					var cond = ( ( message as ReportConditionStateEvent ).condition as YTD );
					this.cbxMonth.Text = cond.cbxMonth.Text;
					this.cbxYear.Text = cond.cbxYear.Text;
				}
			}
		}

		public override string GetID()
		{
			return id;
		}

		public override string GetName()
		{
			return name;
		}

		public override string ToString()
		{
			var result = new StringBuilder();
			result.AppendFormat( "{0}:{1},{2}", this.id, this.cbxMonth.Text, this.cbxYear.Text );
			return result.ToString();
		}

		public override object GetResult()
		{
			// If either combo still shows its null text, the whole condition counts as unset and
			// null is returned.
			if( this.cbxMonth.IsNullTextVisible
				|| this.cbxYear.IsNullTextVisible ) return null;
			var result = new YtdVO();
			try
			{
				int value = 0;
				// Text that does not parse as an integer leaves that property at its default. For
				// example, month text "3" gives Month 3.
				if ( int.TryParse( cbxMonth.Text, out value ) )
					result.Month = value;
				if ( int.TryParse( cbxYear.Text, out value ) )
					result.Year = value;
			}
			catch( Exception ex )
			{
				Logger.Write( ex.Message + "\n" + ex.StackTrace );
			}
			return result;
		}

		protected override void cbxYTD_SelectedIndexChanged( object sender, RoutedEventArgs e )
		{
			if ( aggregator != null )
				aggregator.Publish( this );
		}
		protected override void cbxMTD_SelectedIndexChanged( object sender, RoutedEventArgs e )
		{
			if ( aggregator != null )
				aggregator.Publish( this );
		}

		public virtual void LoadLocal()
		{
			this.MonthItems.Add( ItemMap.None );
			this.MonthItems.Add( new ItemMap() { Code = "1", Name = "January" } );
			this.MonthItems.Add( new ItemMap() { Code = "2", Name = "February" } );
			this.MonthItems.Add( new ItemMap() { Code = "3", Name = "March" } );
			this.MonthItems.Add( new ItemMap() { Code = "4", Name = "April" } );
			this.MonthItems.Add( new ItemMap() { Code = "5", Name = "May" } );
			this.MonthItems.Add( new ItemMap() { Code = "6", Name = "June" } );
			this.MonthItems.Add( new ItemMap() { Code = "7", Name = "July" } );
			this.MonthItems.Add( new ItemMap() { Code = "8", Name = "August" } );
			this.MonthItems.Add( new ItemMap() { Code = "9", Name = "September" } );
			this.MonthItems.Add( new ItemMap() { Code = "10", Name = "October" } );
			this.MonthItems.Add( new ItemMap() { Code = "11", Name = "November" } );
			this.MonthItems.Add( new ItemMap() { Code = "12", Name = "December" } );
			this.YearItems.Add( ItemMap.None );
			// Years run newest first down to 2005 inclusive, so after None the list holds the
			// current year minus 2004 entries.
			for( var year = DateTime.Now.Year; year >= 2005; year-- )
			{
				this.YearItems.Add( new ItemMap() { Code = year.ToString() } );
			}
		}

		/// <summary>
		/// Both properties are set from the JSON in SetDetail and read by GetID, GetName and
		/// ToString.
		/// </summary>
		protected string name
		{
			get;
			set;
		}
		protected string id
		{
			get;
			set;
		}

		private void ParseParamsString( string prams )
		{
			if( string.IsNullOrEmpty( prams ) )
				return;

			var sprams = prams.Split( new char[] { ';' } );
			foreach( var param in sprams )
			{
				// Only the "required" segment is recognised, and every other segment is ignored.
				if( param.Equals( "required" ) )
					IsRequired = true;
			}
		}


	}
}

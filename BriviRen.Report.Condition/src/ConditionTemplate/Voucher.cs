/*
 * Report condition whose choices are master-data types of class TypeClass.COUPON_GIFT_STATUS,
 * loaded only when the params set data_source to the server value. SetDetail reads name, id and
 * params from JSON, parses the params, then loads the choices. GetResult joins the selected codes
 * into the condition string. Selection changes are published through the aggregator, and Handle
 * either clears the combo or copies its text from another Voucher.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Editors;
using BriviRen.Common;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Framework;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using BriviRen.WSProxy.WcfMasterDataService;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using ReportConditionStateEvent = BriviRen.Common.Report.Template.ReportConditionStateEvent;

namespace BriviRen.Report.Condition.ConditionTemplate
{
	public class Voucher : ItemMaster, IHandle<object>
	{
		#region fields

		private string name = string.Empty;
		private string id = string.Empty;
		/// <summary>
		/// Only ParseParamsString sets this flag. While it stays false, LoadData leaves the combo
		/// with no items.
		/// </summary>
		public bool LoadFromServer { get; set; }
		#endregion

		public Voucher()
		{
		}

		public override void SetDetail( string json )
		{
			var jobject = JObject.Parse( json );
			name = jobject["name"].ToString();
			id = jobject["id"].ToString();
			var prams = jobject["params"].ToString();

			gpName.Header = name;
			cbChoose.NullText += name;
			// This must run before LoadData, which reads LoadFromServer.
			ParseParamsString( prams );
			this.gpName.Foreground = this.groupHeaderColor;
			LoadData();
		}

		public void Handle( object message )
		{
			// Both branches act only on the combo text. The exact type checks mean a state event
			// is copied only when its condition is a Voucher itself.
			if( message.GetType() == typeof( ClearConditionEvent ) )
			{
				cbChoose.Text = null;
			}
			else if( message.GetType() == typeof( ReportConditionStateEvent ) )
			{
				if( ( message as ReportConditionStateEvent ).condition.GetType() == typeof( Voucher ) )
				{
					cbChoose.Text = ( ( message as ReportConditionStateEvent ).condition as Voucher ).cbChoose.Text;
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
			result.AppendFormat( "{0}:{1}", id, cbChoose.Text );
			return result.ToString();
		}

		public override object GetResult()
		{
			if( cbChoose.SelectedItems == null
				|| !cbChoose.SelectedItems.Any() ) return null;
			var codes = new List<string>();
			foreach( var selected in cbChoose.SelectedItems )
			{
				codes.Add( ( selected as ItemMap ).Code );
			}
			var result = new StringBuilder();
			// If the selected codes are X and Y, the result is "vc:X;Y". An empty selection
			// returns null earlier.
			result.AppendFormat( "{0}:{1}", "vc", string.Join( ";", codes ) );
			return result.ToString();
		}

		protected override void cbChoose_SelectedIndexChanged( object sender, RoutedEventArgs e )
		{
			if( aggregator != null )
				aggregator.Publish( this );
		}

		public void LoadData()
		{
			// Items is cleared even when the server is not used, so a repeated load never keeps
			// stale entries.
			Items.Clear();
			if( LoadFromServer )
			{
				var service = Framework.CALDAVIOUnityContainer.Current.GetInstance<Services.MasterDataServices.ISSMMasterDataService>();
				var types = service.GetTypeByClass( TypeClass.COUPON_GIFT_STATUS );
				if( types == null )
					return;
				var statusTypes = new List<object>( types );
				statusTypes.Apply( x =>
				{
					var statusType = x as typeVO;
					// Each type's code is what GetResult later collects, and its name is stored
					// with it.
					Items.Add( new ItemMap()
					{
						Code = statusType.code,
						Name = statusType.name,
					} );
				} );
			}
		}

		private void ParseParamsString( string prams )
		{
			if( string.IsNullOrEmpty( prams ) )
				return;

			var sprams = prams.Split( new char[] { ';' } );
			foreach( var param in sprams )
			{
				if( param.Equals( "required" ) )
					IsRequired = true;
				else
				{
					var values = param.Split( new char[] { '=' } );
					// Only the data_source key is recognised, and it needs an exact match with the
					// server value. Other keys and malformed segments are ignored.
					if( values != null && values.Count() == 2 )
					{
						switch( values[0] )
						{
						case "data_source":
							if( values[1].Equals( ParameterText.SERVER ) )
							{
								LoadFromServer = true;
							}
							break;
						}
					}
				}
			}
		}


	}
}

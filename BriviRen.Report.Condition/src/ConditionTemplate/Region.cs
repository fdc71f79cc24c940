/*
 * Report condition for picking one or more associations from a multi-select combo. SetDetail reads
 * name, id and a params string from JSON and sets flags from the params. It then fills Items from
 * one of two sources: master-data categories of the association class, or, when the condition is
 * role-dependent, the associations of the current user's inventories. GetResult turns the chosen
 * codes into the condition string. Selection changes are published through the aggregator, and
 * Handle reacts to clear and state-copy events.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Editors;
using BriviRen.Common;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Framework;
using BriviRen.Security;
using BriviRen.WSProxy.WcfMasterDataService;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using categorySCO = BriviRen.WSProxy.WcfMasterDataService.categorySCO;
using categoryVO = BriviRen.WSProxy.WcfMasterDataService.categoryVO;
using ISSMInventoryService = BriviRen.Services.InventoryServices.ISSMInventoryService;
using ISSMMasterDataService = BriviRen.Services.MasterDataServices.ISSMMasterDataService;
using CALDAVIOUnityContainer = BriviRen.Framework.CALDAVIOUnityContainer;

namespace BriviRen.Report.Condition.ConditionTemplate
{
	public class Region : Master.ItemMaster, IHandle<object>
	{
		/// <summary>
		/// Both flags are set only by ParseParamsString, and together they choose the load path in
		/// LoadData.
		/// </summary>
		public bool LoadFromServer { get; set; }
		public bool RoleDependency { get; set; }
		#region fields

		private string name = string.Empty;
		private string id = string.Empty;
		
		#endregion

		public Region()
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
			// The params must be parsed before LoadData, because the flags they set decide which
			// load path runs.
			ParseParamsString( prams );

			this.gpName.Foreground = this.groupHeaderColor;
			LoadData();
		}

		public void Handle( object message )
		{
			// Types are compared exactly, so a subclass of either event type falls through and is
			// ignored.
			if( message.GetType() == typeof( ClearConditionEvent ) )
			{
				cbChoose.Text = null;
			}
			else if( message.GetType() == typeof( ReportConditionStateEvent ) )
			{
				if( ( message as ReportConditionStateEvent ).condition.GetType() == typeof( Region ) )
				{
					// Copies the displayed text from another Region condition carried by the state
					// event, so both show the same choice.
					cbChoose.Text = ( ( message as ReportConditionStateEvent ).condition as Region ).cbChoose.Text;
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
			// If the selected items have codes A and B, the result is "gn:A;B". An empty selection
			// returns null earlier.
			result.AppendFormat( "{0}:{1}", "gn", string.Join( ";", codes ) );
			return result.ToString();
		}

		public void LoadData()
		{
			// RoleDependency takes precedence. With both flags set, LoadByRole runs. With only
			// RoleDependency set, nothing is loaded, because LoadByRole also needs LoadFromServer.
			// With neither flag set, Items is left as it was.
			if( RoleDependency )
				LoadByRole();
			else
				if( LoadFromServer )
					LoadServer();
		}

		protected override void cbChoose_SelectedIndexChanged( object sender, RoutedEventArgs e )
		{
			if( aggregator != null )
				aggregator.Publish( this );
		}

		private void FillData( List<object> data )
		{
			data.Apply( x =>
			{
				var category = x as categoryVO;
				Items.Add( new ItemMap()
				{
					Code = category.categoryCode,
					Name = category.categoryName
				} );
			} );
		}

		private void LoadServer()
		{
			// Clearing first makes a repeated load replace the entries rather than append to them.
			// A null reply from the service leaves the list empty.
			Items.Clear();
			var service = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
			var sco = new categorySCO()
			{
				categoryClass = CategoryConstant.ASSOCIATION,
				deleteFlag = false,
				deleteFlagSpecified = true
			};
			var categorys = service.SearchCategory( sco );
			if( categorys == null )
				return;
			var data = new List<object>( categorys );
			FillData( data );
		}

		private void LoadByRole()
		{
			Items.Clear();
			if( LoadFromServer )
			{
				// The query is limited to inventories whose codes belong to the signed-in user,
				// with inventory type equal to 1 and not deleted.
				var codes = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>().CurrentUser.CounterCodes;
				var service = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();
				var inventory = service.searchInventory( new WSProxy.WcfInventoryService.inventorySCO()
				{
					inventoryType = new WSProxy.WcfInventoryService.searchNumberVO()
					{
						eq = 1,
						eqSpecified = true,
					},
					inventoryCodes = codes,
					deleteFlag = false,
					deleteFlagSpecified = true,
				} );

				if( inventory == null )
					return;
				// Grouping by code and name gives one entry per distinct association, so several
				// inventories in the same association appear only once.
				inventory.GroupBy( x => new { x.associationCode, x.associationName } ).ToList().Apply( x =>
				{
					Items.Add( new ItemMap()
					{
						Code = x.Key.associationCode, Name = x.Key.associationName
					} );
				} );
			}
		}

		private void ParseParamsString( string prams )
		{
			if( string.IsNullOrEmpty( prams ) )
				return;

			// Segments are separated by ';'. For example, "required;data_source=S", with S equal
			// to ParameterText.SERVER, sets both IsRequired and LoadFromServer.
			var sprams = prams.Split( new char[] { ';' } );
			foreach( var param in sprams )
			{
				if( param.Equals( "required" ) )
					IsRequired = true;
				else
				{
					var values = param.Split( new char[] { '=' } );
					// A segment that does not split into exactly two parts, such as "a=b=c", is
					// ignored, as is any key other than the two below.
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
						case "data_dependency":
							// Unlike data_source, which needs an exact match, this check uses
							// Contains, so any value that includes ParameterText.ROLE turns on
							// role dependency.
							if( values[1].Contains( ParameterText.ROLE ) )
							{
								RoleDependency = true;
							}
							break;
						}
					}
				}
			}
		}
	}
}

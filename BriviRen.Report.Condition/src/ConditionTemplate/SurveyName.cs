/*
 * Report condition for choosing surveys from a multi-select combo. SetDetail reads name and id
 * from JSON and labels the group and combo. It then loads every non-deleted survey from the survey
 * service, mapping survey number to code and description to name. GetResult joins the selected
 * codes into the condition string, and selection changes are published through the aggregator.
 */
using DevExpress.Xpf.Editors;
using BriviRen.Common;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Framework;
using BriviRen.Services.SurveyServices;
using BriviRen.Transformer.Survey;
using BriviRen.WSProxy.WcfSurveyService;
using BriviRen.WSProxy.WcfMasterDataService;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using surveySCO = BriviRen.WSProxy.WcfSurveyService.surveySCO;

namespace BriviRen.Report.Condition.ConditionTemplate
{
	public class SurveyName : Master.ItemMaster
	{
		private string name = string.Empty;
		private string id = string.Empty;

		public SurveyName()
		{
		}

		public override string GetID() { return id; }

		public override string GetName() { return name; }

		public override void SetDetail( string json )
		{
			var jobject = JObject.Parse( json );
			name = jobject["name"].ToString();
			id = jobject["id"].ToString();
			var prams = jobject["params"].ToString();

			gpName.Header = name;
			this.gpName.Foreground = this.groupHeaderColor;
			cbChoose.NullText += name;
			// Surveys are reloaded on every SetDetail call, and Items is cleared first so repeated
			// calls do not duplicate entries.
			loadData();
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
			// Selecting codes S1 and S2 gives "surveyname:S1;S2". An empty selection returns null
			// earlier.
			result.AppendFormat( "{0}:{1}", "surveyname", string.Join( ";", codes ) );
			return result.ToString();
		}

		private void loadData()
		{
			Items.Clear();
			var service = CALDAVIOUnityContainer.Current.GetInstance<ISurveyService>();
			var sco = new surveySCO();
			sco.deleteFlag = false;
			sco.deleteFlagSpecified = true;
			var surveys = service.SearchSurvey( sco );
			// A null reply from the service leaves Items empty.
			if( surveys == null )
				return;
			var data = new List<object>( surveys );
			FillData( data );
		}

		private void FillData( List<object> data )
		{
			data.ForEach( x =>
			{
				var sc = x as SurveyDTO;
				Items.Add( new ItemMap()
				{
					Code = sc.surveyNumber,
					Name = sc.description
				} );
			} );
		}

		protected override void cbChoose_SelectedIndexChanged( object sender, RoutedEventArgs e )
		{
			if( aggregator != null )
				aggregator.Publish( this );
		}
	}
}

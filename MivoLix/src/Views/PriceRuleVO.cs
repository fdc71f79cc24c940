/*
 * Price rule value object built on priceVO that copies the start date, price and end date from a
 * priceVO or from a SelectableObject's Item. It implements IDataErrorInfo so that every validation
 * query reports no error while asking WPF to requery command states.
 */
using System.ComponentModel;
using System.Windows.Input;
using BriviRen.WSProxy.WcfCatalogService;


namespace MivoLix.Views
{

	public class PriceRuleVO : priceVO, IDataErrorInfo
	{	
		public bool _hasError;       //Do we have error.
		public bool _getError;



		public PriceRuleVO()
		{
			_hasError = _getError = false;
		}


		public PriceRuleVO(BriviRen.WSProxy.WcfCatalogService.priceVO _priceVO)
		{
			_hasError = _getError = false;
			base.startDate = _priceVO.startDate;
			base.price = _priceVO.price;
			base.endDate = _priceVO.endDate;
		}

		public PriceRuleVO(BriviRen.Framework.SelectableObject<BriviRen.WSProxy.WcfCatalogService.priceVO> _priveVO)
		{
			_hasError = _getError = false;
			base.startDate = _priveVO.Item.startDate;
			base.price = _priveVO.Item.price;
			base.endDate = _priveVO.Item.endDate;
		}

		#region validation methods

		/// <summary>
		/// Returns a new priceVO with only these three fields set from this object.
		/// </summary>
		public priceVO GetParent()
		{
			return new priceVO
			{
				startDate = this.startDate,
				price = this.price,
				endDate = this.endDate
			};
		}

		public string Error
		{
			get { return null; }
		}

		public string this[string columnName]
		{
			get
			{
				// Each per-column validation query triggers a requery, so bound commands
				// re-evaluate CanExecute as edits are validated.
				CommandManager.InvalidateRequerySuggested();
				string _result = null;

				return _result;
			}
		}
		#endregion
	}
}

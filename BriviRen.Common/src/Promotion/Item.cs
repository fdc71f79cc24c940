/*
 * Bindable item record with change notification and IDataErrorInfo validation. Validation is
 * handed to the Validate callback and only counts inside ValidateField. ValidateField raises the
 * validate flag, reassigns the validated properties and returns the error flag that the indexer
 * sets. The indexer also fills a missing ItemName from the GetItemDescripition callback. Members
 * marked XmlIgnore are left out of XML serialization.
 */
using Caliburn.Micro;
using System.ComponentModel;
using System;
using System.Xml.Serialization;
using BriviRen.Common.Promotion;
using BriviRen.Common.Utils;

namespace BriviRen.Common.Promotion
{
	public class Item : PropertyChangedBase, IDataErrorInfo
	{
		[XmlIgnore]
		public ValidateObject Validate;

		[XmlIgnore]
		public GetDescription GetItemDescripition;

		private string _ItemName;

		private string _ItemCode;

		private string _UPC;

		private decimal _price;

		private int _ItemQuantity;

		private int _ProposeQty;

		private string _Note;

		private bool isReadOnly;

		public long? ID { get; set; }
		public string ItemName
		{
			get
			{
				return _ItemName;
			}
			set
			{
				_ItemName = value;

				if(_ItemName != null && _ItemName.Length > 0)
				{
					// Double quotes, single quotes and @ are stripped, so "O'Neil @2" becomes
					// "ONeil 2". Null and empty values pass through unchanged.
					_ItemName = _ItemName.Replace("\"", "").Replace("'", "").Replace("@", "");
				}
				
				NotifyOfPropertyChange(() => ItemName);
			}
		}

		public string ItemCode
		{
			get
			{
				return _ItemCode;
			}
			set
			{
				_ItemCode = value;
				NotifyOfPropertyChange(() => ItemCode);
			}
		}

		[XmlIgnore]
		public string UPC
		{
			get
			{
				return _UPC;
			}
			set
			{
				_UPC = value;
				NotifyOfPropertyChange(() => UPC);
			}
		}

		[XmlIgnore]
		public decimal Price
		{
			get
			{
				return _price;
			}
			set
			{
				_price = value;
				NotifyOfPropertyChange(() => Price);
			}
		}

		public int ItemQuantity
		{
			get
			{
				return _ItemQuantity;
			}
			set
			{
				_ItemQuantity = value;
				NotifyOfPropertyChange(() => ItemQuantity);
			}
		}

		[XmlIgnore]
		public int ProposeQty
		{
			get
			{
				return _ProposeQty;
			}
			set
			{
				_ProposeQty = value;
				NotifyOfPropertyChange(() => ProposeQty);
			}
		}

		public string Brand { get; set; }

		public string Axis { get; set; }

		public string Function { get; set; }

		public string Category { get; set; }

		public string Franchise { get; set; }

		[XmlIgnore]
		public string Note
		{
			get
			{
				return _Note;
			}
			set
			{
				_Note = value;
				NotifyOfPropertyChange(() => Note);
			}
		}

		public bool IsSelected { get; set; }

		[XmlIgnore]
		public string Type { get; set; }

		public string Group { get; set; }

		/// <summary>
		/// Tracks only the ItemCode validation result. It starts true in the constructor, so Error
		/// reports true until ItemCode passes validation.
		/// </summary>
		private bool IsError { get; set; }


		[XmlIgnore]
		public int DiscountType { get; set; }

		[XmlIgnore]
		public decimal DiscountValue { get; set; }

		[XmlIgnore]
		public int StartDiscountIndex { get; set; }

		[XmlIgnore]
		public string EarningPointFomular { get; set; }

		[XmlIgnore]
		public long Sequence { get; set; }

		[XmlIgnore]
		public string[] Array { get; set; }

		[XmlIgnore]
		public string SKU { get; set; }

		[XmlIgnore]
		public string PromotionName { get; set; }

		[XmlIgnore]
		public string PromotionCode { get; set; }

		[XmlIgnore]
		public bool IsReadOnly
		{
			get
			{
				return isReadOnly;
			}
			set
			{
				isReadOnly = value;
			}
		}

		public Item()
		{
			ItemQuantity = 1;
			Group = "Item";
			UPC = string.Empty;
			Price = decimal.Zero;
			ItemCode = string.Empty;
			// The classification strings start empty because Text splits each of them and would
			// throw on null.
			Brand = string.Empty;
			Axis = string.Empty;
			Function = string.Empty;
			Category = string.Empty;
			Franchise = string.Empty;
			Type = string.Empty;
			IsError = true;
		}

		public string Text
		{
			get
			{
				// Takes the part before the first '-' of each classification value without
				// trimming. For example, ItemCode "A1", Brand "B2 - Acme" and the rest empty give
				// "A1;B2 ;;;;".
				return string.Format("{0};{1};{2};{3};{4};{5}", ItemCode, Brand.Split('-')[0],
					Axis.Split('-')[0], Franchise.Split('-')[0], Category.Split('-')[0], Function.Split('-')[0]);
			}
		}
		public string DisplayText { get { return string.Format("{0} - {1}", ItemCode, ItemName); } }

		public override string ToString()
		{
			return ItemCode;
		}

		#region IDataErrorInfo Members

		[XmlIgnore]
		string IDataErrorInfo.Error
		{
			get
			{
				// The object-level error is always null; only per-column errors are reported.
				return null;
			}
		}

		[XmlIgnore]
		string IDataErrorInfo.this[string columnName]
		{
			get
			{
				string result = null;
				// Outside ValidateField, validate is false and the indexer returns null for every
				// column.
				if (validate)
				{
					if (Validate != null)
					{
						result = Validate(this, columnName);
					}
					if (columnName.Equals("ItemCode"))
					{
						if (string.IsNullOrEmpty(result))
						{
							IsError = false;
						}
						else
						{
							IsError = true;
						}
					}
					// Once error becomes true it stays true until ValidateField resets it, so it
					// records whether any queried column failed.
					if (!error)
					{
						if (result != null && result.Length > 0)
						{
							error = true;
						}
						else
						{
							error = false;
						}
					}
				}
				// Writes the backing field directly, so the fetched name skips the character
				// stripping and raises no change notification.
				if (string.IsNullOrEmpty(ItemName))
				{
					if (GetItemDescripition != null)
					{
						_ItemName = GetItemDescripition(this);
					}
				}
				return result;
			}
		}

		[XmlIgnore]
		public bool Error
		{
			get
			{
				return IsError;
			}
		}
		#endregion

		public Item Clone()
		{
			return InstanceUtils.Clone(this);

		}

		public bool ValidateField()
		{
			// error is reset before validate is raised so that a failure from an earlier call does
			// not carry over.
			error = false;
			validate = true;
			// Each self-assignment raises a change notification for that property while validate
			// is true. The indexer is the only code that sets error.
			ItemCode = ItemCode;
			UPC = UPC;
			ItemQuantity = ItemQuantity;
			Note = Note;
			// Lowering validate afterwards keeps later indexer queries from changing error or
			// IsError.
			validate = false;
			return error;
		}

		private bool validate { get; set; }

		private bool error { get; set; }
	}
}

/*
 * Request that carries a sale model, a popup flag that defaults to true and an optional callback
 * that starts as null.
 */
using System;
using BriviRen.ServicesInterface.Promotion.CustomModel;

namespace BriviRen.ServicesInterface.Promotion.CustomEvent
{
  public class SaleRequest
  {
    public ISaleModel Sale { get; set; }

    public bool IsShowPopup      {      get;      set;      }

    public SaleRequest()
    {
      IsShowPopup = true;
      callback = null;
    }

    public Action callback { get; set; }
  }
}

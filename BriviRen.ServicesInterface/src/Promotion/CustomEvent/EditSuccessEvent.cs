/*
 * Event arguments that carry only a Name string.
 */
using System;

namespace BriviRen.ServicesInterface.Promotion.CustomEvent
{
  public class EditSuccessEvent : System.EventArgs
  {
    public string Name { get; set; }
  }
}

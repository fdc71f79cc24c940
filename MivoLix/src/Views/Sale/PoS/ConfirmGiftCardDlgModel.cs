using Caliburn.Micro;
using MivoLix.Views.Common;

namespace MivoLix.Views.Sale.PoS
{
    /// <summary>
    /// Asks what to do with the bill in progress before the sale screen switches mode or recalls a
    /// held bill: hold it (IsHold), void it (IsVoid), or cancel (neither). Mode 1 is asked when the
    /// screen goes from selling products to selling gift cards, mode 2 when it goes back.
    /// </summary>
    public class ConfirmGiftCardDlgModel : Screen
    {
        public const int MODE_SELL_GIFT_CARD = 1;
        public const int MODE_SELL_PRODUCT = 2;

        public int Mode { get; private set; }

        public string Message { get; private set; }

        public bool IsHold { get; private set; }

        public bool IsVoid { get; private set; }

        public ConfirmGiftCardDlgModel(int p_mode)
            : this(LanguageResource.GetLanguage("MSG_POS_025"))
        {
            this.Mode = p_mode;
        }

        public ConfirmGiftCardDlgModel(string p_message)
        {
            this.Message = p_message;
            this.DisplayName = LanguageResource.GetLanguage("Message_InfoCaption");
        }

        public void Hold()
        {
            IsHold = true;
            IsVoid = false;
            this.TryClose(true);
        }

        public void Void()
        {
            IsHold = false;
            IsVoid = true;
            this.TryClose(true);
        }

        public void Cancel()
        {
            IsHold = false;
            IsVoid = false;
            this.TryClose(false);
        }
    }
}

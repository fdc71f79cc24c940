using Xunit;

namespace BriviRen.Framework.Tests
{
    public interface IStoreClock
    {
    }

    public class StoreClock : IStoreClock
    {
    }

    public interface IReceiptPrinter
    {
        IStoreClock Clock { get; }
    }

    public class ReceiptPrinter : IReceiptPrinter
    {
        public ReceiptPrinter(IStoreClock clock)
        {
            Clock = clock;
        }

        public IStoreClock Clock { get; private set; }
    }

    public class UnityServiceLocatorTests
    {
        [Fact]
        public void TheLocatorResolvesTheMappingsOfTheUnitySectionWithTheirLifetimes()
        {
            var locator = CALDAVIOUnityContainer.Current;

            var printer = locator.GetInstance<IReceiptPrinter>();
            var other = locator.GetInstance<IReceiptPrinter>();

            Assert.IsType<ReceiptPrinter>(printer);
            Assert.NotSame(printer, other);
            Assert.Same(locator.GetInstance<IStoreClock>(), printer.Clock);
            Assert.Same(printer.Clock, other.Clock);
        }
    }
}

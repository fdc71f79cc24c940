using Newtonsoft.Json;
using Xunit;

namespace BriviRen.Services.Tests
{
    /// <summary>
    /// The flags the REST server and the upload queue exchange go through BoolJsonConverter, which
    /// refuses what is no boolean (ServiceBaseTests reads the accepted forms through a reply).
    /// </summary>
    public class BoolJsonConverterTests
    {
        public class Flags
        {
            public bool A { get; set; }
            public bool? B { get; set; }
        }

        private static Flags Read(string json)
        {
            return JsonConvert.DeserializeObject<Flags>(json, new BoolJsonConverter());
        }

        [Fact]
        public void RefusesWhatIsNoBoolean()
        {
            Assert.Throws<JsonSerializationException>(() => Read("{\"A\":\"maybe\"}"));
            Assert.Throws<JsonSerializationException>(() => Read("{\"A\":\"\"}"));
            Assert.Throws<JsonSerializationException>(() => Read("{\"A\":null}"));
            Assert.Throws<JsonSerializationException>(() => Read("{\"A\":{}}"));
        }
    }
}

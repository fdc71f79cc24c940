using Newtonsoft.Json;
using Xunit;

namespace BriviRen.Services.Tests
{
    /// <summary>
    /// The flags the REST server and the upload queue exchange go through BoolJsonConverter.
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
        public void ReadsLiteralsNumbersAndFlagWords()
        {
            Assert.True(Read("{\"A\":true}").A);
            Assert.False(Read("{\"A\":0}").A);
            Assert.True(Read("{\"A\":\"yes\"}").A);
            Assert.False(Read("{\"A\":\" N \"}").A);
            Assert.Null(Read("{\"B\":\"\"}").B);
            Assert.Null(Read("{\"B\":null}").B);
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

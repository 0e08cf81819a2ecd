using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Minolor.VBS.DataContracts;
using TaldeRio.Controllers;
using TaldeRio.Tests.Modules;
using Xunit;

namespace TaldeRio.Tests.App
{
    /// <summary>
    /// Resources the program loads by a name it builds, each of which WPF refuses when missing.
    /// </summary>
    public class LookedUpResourcesTests
    {
        /// <summary>
        /// A refusal from the back end is shown through FindStringResource, which throws on a
        /// missing key: the conference controller's "M"/"O"/"C"/"D" + reason + "ErrorCaption" and
        /// the organizational meeting's "UMN" + reason + "Caption", for each reason BaseService
        /// hands back there (the enum's codes, and 20 and 40, which it passes on as numbers;
        /// JoinToMemberRoom reports every failure as InternalServerError), in both languages.
        /// </summary>
        [Fact]
        public void EveryRefusalTheBackEndCanGiveHasItsCaptionInEachLanguage()
        {
            var program = PluginTests.Read(typeof(TaldeRioConstants).Assembly);
            var plugIn = PluginTests.Read(Assembly.Load("Minolor.Module.OranizatinalMeeting"));
            var refusals = Reasons<JoinOwnRoomReason>("O").Concat(Reasons<AssignUserOperatorReason>("C")).Concat(Reasons<AssignUserDirectCallReason>("D"))
                .Where(key => !key.EndsWith("Success")).Concat(new[] { "MInternalServerError" });
            foreach (var culture in new[] { "fa-ir", "en-us" })
            {
                foreach (var key in refusals)
                    Assert.Contains(key + "ErrorCaption", program["resources/language/" + culture + "/string.baml"]);
                foreach (var key in Reasons<UpdateMemberNewReason>("UMN"))
                    Assert.Contains(key + "Caption", plugIn["resources/language/" + culture + "/string.baml"]);
            }
        }

        private static IEnumerable<string> Reasons<TReason>(string prefix)
        {
            return Enum.GetValues(typeof(TReason)).Cast<object>().Concat(new[] { Enum.ToObject(typeof(TReason), 20), Enum.ToObject(typeof(TReason), 40) })
                .Select(reason => prefix + reason);
        }
    }
}

using System.Linq;
using Dalvaza.ServiceAgents;
using Xunit;

namespace Landmark.Tests.Agents
{
    /// <summary>
    /// The code generator writes one block of service, mapping and view code for each record type
    /// it lists.
    /// </summary>
    public class CRUDGeneratorTests
    {
        [Fact]
        public void GetClassNames_ListsEachRecordTypeOnce()
        {
            var names = CRUDGenerator.GetClassNames();

            Assert.Equal(names.Distinct().ToList(), names);
            Assert.Single(names, "BackPostBatch");
        }

        [Fact]
        public void GetClassTemplateForClass_FaultsCarryTheErrorMessageWithoutTheStackTrace()
        {
            var code = CRUDGenerator.GetClassTemplateForClass("Setting");

            Assert.DoesNotContain("exp.ToString()", code);
            Assert.Equal(5, code.Split(new[] { "new ServiceError() { ErrorMessage = exp.Message };" }, System.StringSplitOptions.None).Length - 1);
        }
    }
}

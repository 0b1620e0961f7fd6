/*
 * xUnit tests check that WebReports_GenericHandler builds "Report TYPE for user ID: REQUEST" with
 * non-ASCII request text kept whole, and returns an empty string for an empty request.
 */
using Xunit;

namespace WebReportCppSharp.Tests
{
    public class WebReportsTests
    {
        [Fact]
        public void GenericHandler_ReturnsWholeReportWithNonAsciiRequest()
        {
            string report = new WebReports().WebReports_GenericHandler("Zürich — Q3", 7, 2);

            Assert.Equal("Report 2 for user 7: Zürich — Q3", report);
        }

        [Fact]
        public void GenericHandler_EmptyRequestGivesEmptyString()
        {
            Assert.Equal("", new WebReports().WebReports_GenericHandler("", 7, 2));
        }
    }
}

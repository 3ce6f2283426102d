/*
 * Drives the subscription page through Browser against one server, which SiteFixture starts once
 * for the whole class. xUnit builds a new instance for each test, so every test gets a fresh
 * Browser with its own session cookies. Tests look up a subscription by id, then check the boxes,
 * the error label and what an update writes back.
 */
using System.Threading.Tasks;
using Xunit;

namespace WebApplication1.Tests
{
    public class SubscriptionPageTests : IClassFixture<SiteFixture>
    {
        /// <summary>
        /// Ids of subscriptions the server is expected to return; the assertions below depend on
        /// their stored contents.
        /// </summary>
        const string SalesId = "6f1c2a7e-0b4d-4e8a-9c3f-1d2e3f4a5b6c";
        const string BudgetId = "a3b8d1e4-5f6a-4c7b-8d9e-0f1a2b3c4d5e";
        readonly Browser browser = new Browser();

        /// <summary>
        /// Asking for SiteFixture makes xUnit start the server before the first test runs; the
        /// parameter is otherwise unused.
        /// </summary>
        public SubscriptionPageTests(SiteFixture site) { }

        [Fact]
        public async Task PageShowsTheFormWithItsButtons()
        {
            await browser.Open();
            Assert.Contains("id=\"form1\"", browser.Page);
            Assert.Equal("", browser.Field("tbEnterSubsID"));
            Assert.Contains("value=\"Get Subscription\"", browser.Page);
            Assert.Contains("value=\"Update Subscription\"", browser.Page);
        }

        [Fact]
        public async Task LookupFillsTheBoxesAndKeepsThemOnASecondLookupAndUpdate()
        {
            await browser.Open();
            await browser.Click("btGetSubs", ("tbEnterSubsID", SalesId));
            // Pass 0 checks the boxes after the first lookup and then looks the subscription up
            // again. Pass 1 checks that the same values survive that lookup and then updates
            // without edits.
            for (int lookup = 0; lookup < 2; lookup++)
            {
                Assert.Equal("", browser.Message);
                Assert.Equal("sales@contoso.example", browser.Field("tbTO"));
                Assert.Equal("manager@contoso.example", browser.Field("tbCC"));
                Assert.Equal("Weekly sales", browser.Field("tbSub"));
                Assert.Equal("Weekly sales by region", browser.Field("tbDesc"));
                Assert.StartsWith("<ScheduleDefinition><StartDateTime>2026-01-05T08:00:00", browser.Field("tbSchXML"));
                Assert.Equal("North,South", browser.Field("tbRegion"));
                Assert.Equal("2026", browser.Field("tbYear"));
                await browser.Click(lookup == 0 ? "btGetSubs" : "BtUpdSubs");
            }
            Assert.Equal("Subscription Updated.", browser.Message);
            // The lookup posts no edits, so it reuses the id still held in the page's input.
            await browser.Click("btGetSubs");
            Assert.Equal("North,South", browser.Field("tbRegion"));
            Assert.Equal("2026", browser.Field("tbYear"));

            // An empty id is refused with a validation message instead of a lookup.
            await browser.Click("btGetSubs", ("tbEnterSubsID", ""));
            Assert.Equal("Please enter a valid subscription id", browser.Message);
        }

        [Fact]
        public async Task UpdateWritesTheEditsAndRefusesABrokenSchedule()
        {
            await browser.Open();
            await browser.Click("btGetSubs", ("tbEnterSubsID", BudgetId));
            Assert.Equal("Finance,Sales", browser.Field("tbDepartment"));
            await browser.Click("BtUpdSubs", ("tbTO", "board@contoso.example"), ("tbDesc", "Budget for the board"), ("tbDepartment", "Finance,Sales,Legal"));
            Assert.Equal("Subscription Updated.", browser.Message);
            // After a successful update the page clears the boxes, so the written values only
            // reappear with the next lookup.
            Assert.Equal("", browser.Field("tbTO"));
            Assert.Equal("", browser.Field("tbSchXML"));
            Assert.Equal("", browser.Field("tbDepartment"));

            await browser.Click("btGetSubs");
            Assert.Equal("board@contoso.example", browser.Field("tbTO"));
            // tbBCC was not edited but still comes back, so the update kept the fields it was not
            // given.
            Assert.Equal("audit@contoso.example", browser.Field("tbBCC"));
            Assert.Equal("Budget for the board", browser.Field("tbDesc"));
            Assert.Equal("Finance,Sales,Legal", browser.Field("tbDepartment"));

            // A schedule cut down to an unclosed element makes the update fail with the generic
            // properties message.
            await browser.Click("BtUpdSubs", ("tbSchXML", "<ScheduleDefinition>"));
            Assert.Equal("Please check entered subscription properties.", browser.Message);
        }
    }
}

/*
 * Exercises the site-content helpers against a database: site settings, links, messages, notices,
 * styles and templates. Each test adds rows through the Do* classes, reads them back, and checks
 * that edits and deletes aimed at ids that do not exist return false or count zero instead of
 * throwing. The expected ids (1, 2, 3…) assume each test starts with ids counted from 1, so every
 * numbered call depends on the order of the adds before it.
 */
using System;
using System.Data;
using System.Linq;
using EvroRen.Model;
using EvroRen.Utility;
using Xunit;

namespace EvroRen.Tests
{
	public class SiteContentTests : DatabaseTest
	{
		[Fact]
		public void Site_GetAndEditTheSettings()
		{
			SiteEntity site = DoSite.GetSite();
			Assert.Equal(1, site.SiteId);
			// Site row 1 must already exist with these level and add-money values; level entries
			// are split by | and each pairs a name with a number after $.
			Assert.Equal("新手$1|歌迷$50|乐迷$200|音乐达人$1000", site.SiteLevel);
			Assert.Equal("10|2", site.SiteAddMoney);

			Assert.True(DoSite.EditSite(1, "Music", "intro", "key", "top", "/music/", "A$1|B$9", "5|1", 30, 150, "up/", "mark.gif", "left", 90, 32));
			site = DoSite.GetSite();
			// The fourteen expected values follow the order of EditSite's arguments, so a failing
			// position points straight at the field.
			Assert.Equal(new object[] { "Music", "intro", "key", "top", "/music/", "A$1|B$9", "5|1", 30, 150, "up/", "mark.gif", "left", 90, 32 },
				new object[] { site.SiteName, site.SiteIntro, site.SiteKey, site.SiteTop, site.SiteRoot, site.SiteLevel, site.SiteAddMoney,
					site.SiteListNum, site.SiteAlbumPicWidth, site.SiteUploadPath, site.SiteMarkPicPath, site.SiteMarkAlign,
					site.SiteLinkWidth, site.SiteLinkHeight });
			// Only site 1 exists, so editing id 2 returns false.
			Assert.False(DoSite.EditSite(2, "Other", "", "", "", "", "A$1", "1|1", 1, 1, "", "", "", 1, 1));
		}

		[Fact]
		public void Links_AddEditOrderDeleteAndIndexLists()
		{
			Assert.True(DoLink.AddLink("A", "http://a.example", "a.gif", "about a", true, true));
			// A second link with an already used URL is refused, and the later calls treat B as id
			// 2.
			Assert.False(DoLink.AddLink("A2", "http://a.example", "", "", true, true));
			DoLink.AddLink("B", "http://b.example", "", "about b", true, true);
			DoLink.AddLink("C", "http://c.example", "c.gif", "", true, false);
			DoLink.AddLink("D", "http://d.example", "", "", false, true);
			// With both flags set, A (with a picture) is in the true list and B (without one) in
			// the false list; C and D each have one flag cleared and appear in neither.
			Assert.Equal("A", Names(DoLink.GetIndexLink(true), "L_Name"));
			Assert.Equal("B", Names(DoLink.GetIndexLink(false), "L_Name"));

			Assert.True(DoLink.EditLink(2, "Bee", "http://b.example", "b.gif", "about bee", true, true));
			Assert.Equal("Bee", DoLink.GetLink(2).L_Name);
			// Giving Bee a picture moves it into the picture list, after A.
			Assert.Equal("A,Bee", Names(DoLink.GetIndexLink(true), "L_Name"));
			Assert.False(DoLink.EditLink(9, "Nine", "http://n.example", "", "", true, true));

			DoLink.UpOrder(1);
			DoLink.UpOrder(1);
			Assert.Equal(2, DoLink.GetLink(1).L_OrderId);

			// The ids are comma-separated text; id 9 does not exist, so only two rows are counted.
			Assert.Equal(2, DoLink.DelLink("1,2,9"));
			Assert.Null(DoLink.GetLink(1));
			Assert.NotNull(DoLink.GetLink(3));
		}

		[Fact]
		public void Messages_AddGetAndDelete()
		{
			Assert.True(DoMessage.AddMessage("Hi", "Hello", "ann", 1, "bob", 2));
			DoMessage.AddMessage("Re: Hi", "Hello too", "bob", 2, "ann", 1);
			MessageEntity message = DoMessage.GetMessage(1);
			Assert.Equal(new object[] { "Hi", "Hello", "ann", 1, "bob", 2 },
				new object[] { message.M_Title, message.M_Content, message.M_Sender, message.M_SenderId, message.M_Reciver, message.M_ReciverId });
			// M_Date is stamped when the message is added, so it must lie within the last minute.
			Assert.InRange(message.M_Date, DateTime.Now.AddMinutes(-1), DateTime.Now);

			Assert.Equal(1, DoMessage.DelMessage("1,9"));
			Assert.Null(DoMessage.GetMessage(1));
			Assert.NotNull(DoMessage.GetMessage(2));
		}

		[Fact]
		public void Notices_AddEditDeleteAndOnlyTheEffectiveListed()
		{
			Assert.True(DoNotice.AddNotice("Open", "content", "root", 1, DateTime.Now.AddDays(1)));
			// A notice whose end date has passed is stored but must not be listed as effective.
			DoNotice.AddNotice("Over", "content", "root", 1, DateTime.Now.AddMinutes(-1));
			DataTable effective = DoNotice.GetEffectNotice();
			Assert.Equal("Open", Names(effective, "N_Title"));
			// The effective list has only four columns, and its add date is also the time of
			// insertion.
			Assert.Equal(4, effective.Columns.Count);
			Assert.InRange((DateTime)effective.Rows[0]["N_AddDate"], DateTime.Now.AddMinutes(-1), DateTime.Now);

			// Moving notice 2's end date into the future makes it effective again, listed after
			// notice 1.
			Assert.True(DoNotice.EditNotice(2, "Again", "new content", DateTime.Now.AddDays(2)));
			Assert.Equal("new content", DoNotice.GetNotice(2).N_Content);
			Assert.Equal("Open,Again", Names(DoNotice.GetEffectNotice(), "N_Title"));
			Assert.False(DoNotice.EditNotice(9, "Nine", "", DateTime.Now));

			Assert.Equal(1, DoNotice.DelNotice("1,9"));
			Assert.Null(DoNotice.GetNotice(1));
		}

		[Fact]
		public void Styles_AddEditDeleteAndOneInUse()
		{
			Assert.True(DoStyle.AddStyle("Blue", "blue/"));
			DoStyle.AddStyle("Red", "red/");
			DoStyle.AddStyle("Green", "green/");
			// Id 0 asks for the style in use, and none is set yet.
			Assert.Null(DoStyle.GetStyle(0));

			Assert.True(DoStyle.SetUsing(1));
			Assert.True(DoStyle.SetUsing(2));
			Assert.False(DoStyle.SetUsing(9));
			Assert.Equal("Red", DoStyle.GetStyle(0).S_Name);
			// Setting style 2 clears style 1, so exactly one stored style has S_Using.
			Assert.Single(StyleEntityAction.RetrieveStyleEntity().Cast<StyleEntity>(), style => style.S_Using);

			Assert.True(DoStyle.EditStyle(3, "Lime", "lime/"));
			Assert.Equal("lime/", DoStyle.GetStyle(3).S_Path);
			Assert.False(DoStyle.EditStyle(9, "Nine", ""));
			Assert.True(DoStyle.DelStyle(3));
			Assert.Null(DoStyle.GetStyle(3));
			// Deleting the same id a second time returns false.
			Assert.False(DoStyle.DelStyle(3));
		}

		[Fact]
		public void Templates_AddEditDeleteAndOneInUsePerClass()
		{
			Assert.True(DoTemplate.AddTemplate("R1", "r1/", "Root", "r1.jpg"));
			DoTemplate.AddTemplate("R2", "r2/", "Root", "r2.jpg");
			DoTemplate.AddTemplate("S1", "s1/", "Singer", "s1.jpg");
			// Use flags are kept per class: setting 1 then 2 leaves only R2 in use for Root, while
			// S1 stays in use for Singer.
			Assert.True(DoTemplate.SetUsing(3));
			Assert.True(DoTemplate.SetUsing(1));
			Assert.True(DoTemplate.SetUsing(2));
			Assert.False(DoTemplate.SetUsing(9));
			Assert.Equal("R2", DoTemplate.GetTemplate(0, "Root").T_Name);
			Assert.Equal("S1", DoTemplate.GetTemplate(0, "Singer").T_Name);
			// No Album template is in use, so the lookup is null.
			Assert.Null(DoTemplate.GetTemplate(0, "Album"));
			// A lookup by a real id works with an empty class.
			Assert.False(DoTemplate.GetTemplate(1, "").T_Using);

			Assert.True(DoTemplate.EditTemplate(1, "Root one", "root/", "Root", "root.jpg"));
			Assert.Equal("root/", DoTemplate.GetTemplate(1, "").T_Path);
			Assert.False(DoTemplate.EditTemplate(9, "Nine", "", "Root", ""));
			Assert.True(DoTemplate.DelTemplate(1));
			Assert.Null(DoTemplate.GetTemplate(1, ""));
			Assert.False(DoTemplate.DelTemplate(1));
		}
	}
}

/*
 * Tests the admin and member helpers against a database rebuilt for each test by the DatabaseTest
 * base, so keys start again at 1 in every test. They cover adding, editing and deleting, the login
 * checks that record the address and time, the registration and login points with the level they
 * give, and the favourite lists kept per member.
 */
using System;
using EvroRen.Model;
using EvroRen.Utility;
using Xunit;

namespace EvroRen.Tests
{
	public class AdminUserTests : DatabaseTest
	{
		[Fact]
		public void Admins_AddEditDeleteAndGet()
		{
			Assert.True(DoAdmin.AddAdmin("root", "pw"));
			// A second admin with an existing name is refused.
			Assert.False(DoAdmin.AddAdmin("root", "other"));
			Assert.True(DoAdmin.AddAdmin("editor", "pw"));

			Assert.True(DoAdmin.EditAdmin(1, "root", "newpw"));
			Assert.Equal("newpw", DoAdmin.GetAdmin(1).AdminPwd);
			// Renaming admin 1 to a name that admin 2 already holds is refused, and the old name
			// stays.
			Assert.False(DoAdmin.EditAdmin(1, "editor", "pw"));
			Assert.Equal("root", DoAdmin.GetAdmin(1).AdminName);
			Assert.True(DoAdmin.EditAdmin(2, "chief", "pw"));
			Assert.Equal("chief", DoAdmin.GetAdmin(2).AdminName);
			// Editing an id that has no row returns false instead of failing.
			Assert.False(DoAdmin.EditAdmin(3, "nobody", "pw"));

			Assert.True(DoAdmin.DelAdmin(2));
			Assert.Null(DoAdmin.GetAdmin(2));
			// Deleting the same id a second time finds no row and returns false.
			Assert.False(DoAdmin.DelAdmin(2));
		}

		[Fact]
		public void CheckAdmin_StoresTheLoginOfTheRightPasswordOnly()
		{
			DoAdmin.AddAdmin("root", "pw");
			Assert.False(DoAdmin.CheckAdmin("root", "wrong", 1, "127.0.0.2"));
			// A wrong password must record nothing, so the login address is still null.
			Assert.Null(DoAdmin.GetAdmin(1).AdminLoginIp);
			Assert.True(DoAdmin.CheckAdmin("root", "pw", 1, "127.0.0.3"));
			AdminEntity admin = DoAdmin.GetAdmin(1);
			Assert.Equal("127.0.0.3", admin.AdminLoginIp);
			// The login time must fall within the last minute, which shows it is the current time.
			Assert.InRange(admin.AdminLoginDate, DateTime.Now.AddMinutes(-1), DateTime.Now);
		}

		[Fact]
		public void AddUser_GivesRegistrationPointsAndLevelAndCountsTheMember()
		{
			Assert.True(DoUser.AddUser("ann", "pw", "ann@example.org", "123", true, "ann.jpg", "hi"));
			Assert.False(DoUser.AddUser("ann", "pw2", "", "", false, "", ""));
			UserEntity ann = DoUser.GetUser(1);
			// Registering gives 10 points, and with them the first level string below.
			Assert.Equal(10, ann.U_Money);
			Assert.Equal("新手", ann.U_Level);
			Assert.Equal("ann@example.org", ann.U_Email);
			Assert.True(ann.U_Sex);
			Assert.InRange(ann.U_RegDate, DateTime.Now.AddMinutes(-1), DateTime.Now);
			// The site record's member count goes up with each registration.
			Assert.Equal(1, DoSite.GetSite().SiteUserNum);
			Assert.Equal(1, DoUser.GetRowsNum());
		}

		[Fact]
		public void Users_EditDeleteAndCount()
		{
			DoUser.AddUser("ann", "pw", "", "", true, "", "");
			DoUser.AddUser("bob", "pw", "", "", false, "", "");
			DoUser.AddUser("cat", "pw", "", "", false, "", "");
			Assert.True(DoUser.EditUser(2, "newpw", "bob@example.org", "456", true, "bob.jpg", "hello"));
			UserEntity bob = DoUser.GetUser(2);
			Assert.Equal("bob", bob.U_Name);
			Assert.Equal("newpw", bob.U_Pwd);
			Assert.Equal("bob@example.org", bob.U_Email);
			Assert.Equal("hello", bob.U_Infor);
			Assert.True(bob.U_Sex);
			Assert.False(DoUser.EditUser(9, "pw", "", "", false, "", ""));

			Assert.Equal(3, DoUser.GetRowsNum());
			// The ids come as one comma-separated string, and the count of rows deleted is
			// returned. Id 9 has no row, so only 2 are deleted.
			Assert.Equal(2, DoUser.DelUser("1,3,9"));
			Assert.Null(DoUser.GetUser(1));
			Assert.NotNull(DoUser.GetUser(2));
			Assert.Equal(1, DoUser.GetRowsNum());
		}

		[Fact]
		public void CheckUser_AddsLoginPointsAndSetsTheLevelTheyReach()
		{
			DoUser.AddUser("ann", "pw", "", "", true, "", "");
			Assert.False(DoUser.CheckUser("ann", "wrong", 0, "127.0.0.2"));
			// A failed login leaves the points at the 10 from registration.
			Assert.Equal(10, DoUser.GetUser(1).U_Money);

			Assert.True(DoUser.CheckUser("ann", "pw", 0, "127.0.0.3"));
			UserEntity ann = DoUser.GetUser(1);
			// A successful login adds 2 points (10 + 2 = 12), which is not enough to change the
			// level.
			Assert.Equal(12, ann.U_Money);
			Assert.Equal("新手", ann.U_Level);
			Assert.Equal(1, ann.U_LoginTimes);
			Assert.Equal("127.0.0.3", ann.U_LoginIp);
			Assert.InRange(ann.U_LoginDate, DateTime.Now.AddMinutes(-1), DateTime.Now);

			Assert.True(DoUser.AddMoney(1, 36));
			// Adding points to a user that does not exist returns false.
			Assert.False(DoUser.AddMoney(2, 36));
			Assert.Equal(48, DoUser.GetUser(1).U_Money);
			// This login passes 7 instead of 0 as the third argument, yet it also adds 2 points:
			// 48 + 2 = 50.
			Assert.True(DoUser.CheckUser("ann", "pw", 7, "127.0.0.3"));
			ann = DoUser.GetUser(1);
			Assert.Equal(50, ann.U_Money);
			// At 50 points the level is expected to be the second level string.
			Assert.Equal("歌迷", ann.U_Level);
			Assert.Equal(2, ann.U_LoginTimes);
		}

		[Fact]
		public void EditStore_AddsAndRemovesFavourites()
		{
			DoUser.AddUser("ann", "pw", "", "", true, "", "");
			foreach (string storeClass in new[] { "Singer", "Album", "Music" })
			{
				// For each of singer, album and song, 5 and 7 are added and then 5 is removed. The
				// leading comma in ",5," makes no difference to the result below.
				Assert.True(DoUser.EditStore(1, ",5,", storeClass, true));
				Assert.True(DoUser.EditStore(1, "7,", storeClass, true));
				Assert.True(DoUser.EditStore(1, "5,", storeClass, false));
			}
			UserEntity ann = DoUser.GetUser(1);
			// Each list is kept with a comma before and after its ids, so only 7 remains as ",7,".
			Assert.Equal(",7,", ann.U_Singer);
			Assert.Equal(",7,", ann.U_Album);
			Assert.Equal(",7,", ann.U_Music);
			Assert.False(DoUser.EditStore(2, "5,", "Music", true));
		}
	}
}

/*
 * Tests the catalogue helpers for classes, singers, albums and songs against a fresh database per
 * test. The private Add helpers fill in every field that a test does not vary. Renames are checked
 * to reach the copies of a name stored in related rows. A class, singer or album that is still in
 * use is expected to be refused on delete. The top lists are checked for their order ("hot",
 * "new", "top"), their row limit and their class filter, where 0 means every class.
 */
using System;
using System.Data;
using EvroRen.Utility;
using Xunit;

namespace EvroRen.Tests
{
	public class CatalogueTests : DatabaseTest
	{
		/// <summary>
		/// One fixed release date, so that the album edits that pass it change nothing else.
		/// </summary>
		private static readonly DateTime Released = new DateTime(2020, 5, 1);

		/// <summary>
		/// The class name is always "Pop", whatever classId is passed, so only the id varies
		/// between singers.
		/// </summary>
		private static bool AddSinger(string name, int classId = 1, string letter = "A", bool top = false, int hits = 0)
		{
			return DoSinger.AddSinger(name, "Pop", classId, "intro", "photo.jpg", top, hits, letter);
		}

		/// <summary>
		/// Every album names the singer "Ann", whatever singerId is passed.
		/// </summary>
		private static bool AddAlbum(string name, int singerId, int classId = 1, bool top = false, int hits = 0)
		{
			return DoAlbum.AddAlbum(name, singerId, "Ann", classId, "Pop", Released, "EMI", "English", "intro", "cover.jpg", top, hits);
		}

		private static bool AddMusic(string name, int albumId, int classId = 1, bool top = false, int hits = 0)
		{
			// Every song is added as singer 1 "Ann" on an album named "First". Only the album id,
			// class, top flag and hits vary.
			return DoMusic.AddMusic(name, 1, "Ann", classId, "Pop", albumId, "First", "words", top, hits, "a.mp3", "b.mp3");
		}

		[Fact]
		public void MusicClasses_AddRenameOrderAndDelete()
		{
			Assert.True(DoMusicClass.AddMusicClass("Pop"));
			Assert.False(DoMusicClass.AddMusicClass("Pop"));
			Assert.True(DoMusicClass.AddMusicClass("Rock"));
			AddSinger("Ann");
			AddAlbum("First", 1);
			AddMusic("Song", 1);

			// Renaming a class to a name another class holds is refused.
			Assert.False(DoMusicClass.EditMusicClass(1, "Rock"));
			Assert.True(DoMusicClass.EditMusicClass(1, "Jazz"));
			Assert.Equal("Jazz", DoMusicClass.GetMusicClass(1).ClassName);
			// The rename reaches the class name that the singer, album and song each store as a
			// copy.
			Assert.Equal("Jazz", DoSinger.GetSinger(1).S_ClassName);
			Assert.Equal("Jazz", DoAlbum.GetAlbum(1).A_ClassName);
			Assert.Equal("Jazz", DoMusic.GetMusic(1).M_ClassName);
			Assert.False(DoMusicClass.EditMusicClass(9, "Blues"));

			// Moving class 2 up gives it order 1, so the class list is expected to show Rock
			// before Jazz.
			DoMusicClass.UpOrder(2);
			Assert.Equal(1, DoMusicClass.GetMusicClass(2).Class_OrderId);
			Assert.Equal("Rock,Jazz", Names(DoMusicClass.GetMultiMusicClass(), "ClassName"));
			Assert.Equal(2, DoMusicClass.GetRowsNum());

			// Class 1 is the class that the singer, album and song were added with, and its delete
			// is expected to be refused. Class 2, which nothing uses, is deleted.
			Assert.False(DoMusicClass.DelMusicClass(1));
			Assert.True(DoMusicClass.DelMusicClass(2));
			Assert.Null(DoMusicClass.GetMusicClass(2));
			Assert.False(DoMusicClass.DelMusicClass(2));
		}

		[Fact]
		public void Singers_AddEditDeleteAndHits()
		{
			Assert.True(AddSinger("Ann"));
			Assert.False(AddSinger("Ann"));
			Assert.True(AddSinger("Bob"));
			Assert.Equal(2, DoSite.GetSite().SiteSingerNum);
			AddAlbum("First", 1);
			AddMusic("Song", 1);

			// Renaming singer 1 to the name that singer 2 holds is refused.
			Assert.False(DoSinger.EditSinger(1, "Bob", "Pop", 1, "B", "", "", false, 0));
			Assert.True(DoSinger.EditSinger(1, "Ann", "Rock", 2, "A", "new intro", "ann.jpg", true, 5));
			Assert.Equal("new intro", DoSinger.GetSinger(1).S_Intro);
			Assert.True(DoSinger.EditSinger(1, "Anna", "Rock", 2, "A", "new intro", "ann.jpg", true, 5));
			// A singer rename reaches the singer name copied into that singer's albums and songs.
			Assert.Equal("Anna", DoAlbum.GetAlbum(1).A_SingerName);
			Assert.Equal("Anna", DoMusic.GetMusic(1).M_SingerName);
			Assert.False(DoSinger.EditSinger(9, "Cat", "Pop", 1, "C", "", "", false, 0));

			// Singer 1 has the album added above and is refused. Singer 2 has none and is deleted.
			Assert.False(DoSinger.DelSinger(1));
			Assert.True(DoSinger.DelSinger(2));
			Assert.Null(DoSinger.GetSinger(2));
			Assert.False(DoSinger.DelSinger(2));
			Assert.Equal(1, DoSite.GetSite().SiteSingerNum);

			// Singer 1 had 5 hits after the edit, and one more gives 6. Id 9 has no row and is
			// passed over without an error.
			DoSinger.AddHits(1);
			DoSinger.AddHits(9);
			Assert.Equal(6, DoSinger.GetSinger(1).S_Hits);
			Assert.Equal(1, DoSinger.GetRowsNum());
		}

		[Fact]
		public void Singers_TopListsAndNameLists()
		{
			AddSinger("Ann", 1, "A", false, 5);
			AddSinger("Bob", 1, "B", true, 9);
			AddSinger("Cat", 2, "C", true, 1);
			AddSinger("Amy", 2, "A", false, 3);
			// "hot" sorts by hits in descending order (Bob 9, Ann 5, Amy 3, Cat 1), and the limit
			// of 2 keeps Bob and Ann.
			Assert.Equal("Bob,Ann", Names(DoSinger.GetTopSinger("hot", 2, 0), "S_Name"));
			// "new" with a limit of 1 gives the singer added last, Amy.
			Assert.Equal("Amy", Names(DoSinger.GetTopSinger("new", 1, 0), "S_Name"));
			// "top" keeps only the singers marked top and lists the later one, Cat, first.
			Assert.Equal("Cat,Bob", Names(DoSinger.GetTopSinger("top", 10, 0), "S_Name"));
			// Class 2 holds Cat (1 hit) and Amy (3 hits), so "hot" gives Amy and then Cat.
			Assert.Equal("Amy,Cat", Names(DoSinger.GetTopSinger("hot", 10, 2), "S_Name"));

			// The name list keeps the order of adding. A letter filters it by the letter each
			// singer was given, and a class id narrows it further.
			Assert.Equal("Ann,Bob,Cat,Amy", Names(DoSinger.GetSingerList(0, ""), "S_Name"));
			Assert.Equal("Ann,Amy", Names(DoSinger.GetSingerList(0, "A"), "S_Name"));
			DataTable list = DoSinger.GetSingerList(2, "A");
			Assert.Equal("Amy", Names(list, "S_Name"));
			// The name list returns only three columns, not the whole singer row.
			Assert.Equal(3, list.Columns.Count);
		}

		[Fact]
		public void Albums_AddEditDeleteAndHits()
		{
			AddSinger("Ann");
			AddSinger("Bob");
			Assert.True(AddAlbum("First", 1));
			Assert.False(AddAlbum("First", 1));
			// The same album name is allowed under a different singer.
			Assert.True(AddAlbum("First", 2));
			Assert.Equal(2, DoSite.GetSite().SiteAlbumNum);
			AddMusic("Song", 1);

			Assert.True(DoAlbum.EditAlbum(1, "First", 1, "Ann", 1, "Pop", Released, "EMI", "English", "new intro", "cover.jpg", true, 3));
			Assert.Equal("new intro", DoAlbum.GetAlbum(1).A_Intro);
			// Album 2 cannot take the name "First" under singer 1, because album 1 already has it.
			Assert.False(DoAlbum.EditAlbum(2, "First", 1, "Ann", 1, "Pop", Released, "", "", "", "", false, 0));
			Assert.True(DoAlbum.EditAlbum(1, "Renamed", 1, "Ann", 1, "Pop", Released, "EMI", "English", "new intro", "cover.jpg", true, 3));
			Assert.Equal("Renamed", DoAlbum.GetAlbum(1).A_Name);
			// An album rename reaches the album name copied into its songs.
			Assert.Equal("Renamed", DoMusic.GetMusic(1).M_AlbumName);
			Assert.False(DoAlbum.EditAlbum(9, "Other", 1, "Ann", 1, "Pop", Released, "", "", "", "", false, 0));

			// Album 1 holds a song and is refused. Album 2 holds none and is deleted.
			Assert.False(DoAlbum.DelAlbum(1));
			Assert.True(DoAlbum.DelAlbum(2));
			Assert.Null(DoAlbum.GetAlbum(2));
			Assert.False(DoAlbum.DelAlbum(2));
			Assert.Equal(1, DoSite.GetSite().SiteAlbumNum);

			DoAlbum.AddHits(1);
			DoAlbum.AddHits(9);
			// Album 1 had 3 hits from the edit, and one more gives 4. Id 9 is passed over.
			Assert.Equal(4, DoAlbum.GetAlbum(1).A_Hits);
			Assert.Equal(1, DoAlbum.GetRowsNum());
		}

		[Fact]
		public void Albums_OfSingersAndTopLists()
		{
			AddAlbum("A1", 1, 1, false, 5);
			AddAlbum("A2", 2, 1, true, 9);
			AddAlbum("A3", 3, 2, true, 1);
			// Here each album's id equals its singer's id, so "1,3" picks A1 and A3 either way.
			Assert.Equal("A1,A3", Names(DoAlbum.GetMultiAlbum("1,3"), "A_Name"));
			Assert.Equal("A2,A1", Names(DoAlbum.GetTopAlbum("hot", 2, 0), "A_Name"));
			Assert.Equal("A3,A2", Names(DoAlbum.GetTopAlbum("top", 10, 0), "A_Name"));
			// Only A3 is in class 2, so the larger limit still yields one row.
			Assert.Equal("A3", Names(DoAlbum.GetTopAlbum("new", 10, 2), "A_Name"));
		}

		[Fact]
		public void Music_AddEditDeleteAndHits()
		{
			// The arguments after the name are the album id, class, top flag and hits.
			Assert.True(AddMusic("One", 1));
			AddMusic("Two", 1);
			AddMusic("Three", 2);
			Assert.Equal(3, DoSite.GetSite().SiteMusicNum);

			// Editing replaces the song's name, singer, class, album, words, flag, hits and both
			// addresses.
			Assert.True(DoMusic.EditMusic(1, "Uno", 2, "Bob", 2, "Rock", 2, "Second", "new words", true, 7, "c.mp3", ""));
			Assert.Equal("Uno", DoMusic.GetMusic(1).M_Name);
			Assert.Equal("c.mp3", DoMusic.GetMusic(1).M_Url1);
			Assert.False(DoMusic.EditMusic(9, "Nine", 1, "Ann", 1, "Pop", 1, "First", "", false, 0, "", ""));

			// Hit ids come as one comma-separated string. Song 1 goes from 7 to 8, song 2 from 0
			// to 1, and id 9 is passed over.
			DoMusic.AddHits("1,2,9");
			Assert.Equal(8, DoMusic.GetMusic(1).M_Hits);
			Assert.Equal(1, DoMusic.GetMusic(2).M_Hits);
			Assert.Equal(3, DoMusic.GetRowsNum());

			// As with users, the number of rows actually deleted is returned: 2 of the 3 ids
			// exist.
			Assert.Equal(2, DoMusic.DelMusic("1,3,9"));
			Assert.Null(DoMusic.GetMusic(1));
			Assert.Equal(1, DoMusic.GetRowsNum());
		}

		[Fact]
		public void Music_ByAlbumGroupsAndTopLists()
		{
			// Songs One and Two are on album 1 in classes 1 and 2. Song Three is on album 2, class
			// 1. Two and Three are marked top.
			AddMusic("One", 1, 1, false, 5);
			AddMusic("Two", 1, 2, true, 9);
			AddMusic("Three", 2, 1, true, 1);
			DataTable album = DoMusic.GetMusicByAlbum(1);
			Assert.Equal("One,Two", Names(album, "M_Name"));
			// The album's song list carries only four columns.
			Assert.Equal(4, album.Columns.Count);
			// Album id 0 is expected to return every song rather than none.
			Assert.Equal(3, DoMusic.GetMusicByAlbum(0).Rows.Count);
			Assert.Equal("One,Three", Names(DoMusic.GetMultiMusic("1,3"), "M_Name"));
			Assert.Equal("Two,One", Names(DoMusic.GetTopMusic("hot", 2, 0), "M_Name"));
			// Class 1 holds One and Three, and only Three is marked top.
			Assert.Equal("Three", Names(DoMusic.GetTopMusic("top", 10, 1), "M_Name"));
			// "new" with a limit of 1 gives the song added last, Three.
			Assert.Equal("Three", Names(DoMusic.GetTopMusic("new", 1, 0), "M_Name"));
		}
	}
}

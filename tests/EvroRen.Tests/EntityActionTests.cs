/*
 * Checks that each model entity's EntityAction helper saves an entity and reads it back, both as
 * entities and as a table, through the SQLite persistence layer. CheckHelper runs the same
 * sequence for each type, and the Album case then checks that a saved date and flag round-trip and
 * that saving a loaded entity updates it. The last test checks that the DataSql vote helpers read
 * and update the same rows that the model wrote.
 */
using System;
using System.Data;
using EvroRen.Model;
using PersistenceLayer;
using Xunit;

namespace EvroRen.Tests
{
	public class EntityActionTests : DatabaseTest
	{
		/// <summary>
		/// Save (null ignored), RetrieveA...(id) (null for an id that is not there), Retrieve... and Get...
		/// of one entity's helper, on a table that holds `before` rows.
		/// </summary>
		private static void CheckHelper<T>(T entity, Action<T> save, Func<int, T> retrieveOne,
			Func<EntityContainer> retrieveAll, Func<DataTable> getAll, int before = 0) where T : EntityObject
		{
			// Saving null must add no row, which the count of before + 1 that follows confirms.
			save(null);
			save(entity);
			Assert.True(entity.IsPersistent);
			Assert.Equal(before + 1, retrieveAll().Count);
			DataTable table = getAll();
			Assert.Equal(before + 1, table.Rows.Count);
			// The new row sits at index `before`, and its first column is the key written back on
			// insert.
			int id = (int)table.Rows[before][0];
			T found = retrieveOne(id);
			Assert.True(found.IsPersistent);
			// The second column of the table must equal the property of the same name on the
			// entity read by id.
			Assert.Equal(table.Rows[before][1], found.GetType().GetProperty(table.Columns[1].ColumnName).GetValue(found));
			// The next id has no row, so retrieving it must give null rather than an empty entity.
			Assert.Null(retrieveOne(id + 1));
		}

		[Fact]
		public void ModelHelpers_SaveAndReadBackEveryEntity()
		{
			CheckHelper(new AdminEntity { AdminName = "admin" }, AdminEntityAction.Save, AdminEntityAction.RetrieveAAdminEntity,
				AdminEntityAction.RetrieveAdminEntity, AdminEntityAction.GetAdminEntity);
			CheckHelper(new AlbumEntity { A_Name = "Album", A_Date = new DateTime(2020, 5, 1), A_Top = true }, AlbumEntityAction.Save,
				AlbumEntityAction.RetrieveAAlbumEntity, AlbumEntityAction.RetrieveAlbumEntity, AlbumEntityAction.GetAlbumEntity);
			CheckHelper(new LinkEntity { L_Name = "Link" }, LinkEntityAction.Save, LinkEntityAction.RetrieveALinkEntity,
				LinkEntityAction.RetrieveLinkEntity, LinkEntityAction.GetLinkEntity);
			CheckHelper(new MessageEntity { M_Title = "Hello" }, MessageEntityAction.Save, MessageEntityAction.RetrieveAMessageEntity,
				MessageEntityAction.RetrieveMessageEntity, MessageEntityAction.GetMessageEntity);
			CheckHelper(new MusicClassEntity { ClassName = "Pop" }, MusicClassEntityAction.Save, MusicClassEntityAction.RetrieveAMusicClassEntity,
				MusicClassEntityAction.RetrieveMusicClassEntity, MusicClassEntityAction.GetMusicClassEntity);
			CheckHelper(new MusicEntity { M_Name = "Song" }, MusicEntityAction.Save, MusicEntityAction.RetrieveAMusicEntity,
				MusicEntityAction.RetrieveMusicEntity, MusicEntityAction.GetMusicEntity);
			CheckHelper(new NoticeEntity { N_Title = "Notice" }, NoticeEntityAction.Save, NoticeEntityAction.RetrieveANoticeEntity,
				NoticeEntityAction.RetrieveNoticeEntity, NoticeEntityAction.GetNoticeEntity);
			CheckHelper(new SingerEntity { S_Name = "Singer" }, SingerEntityAction.Save, SingerEntityAction.RetrieveASingerEntity,
				SingerEntityAction.RetrieveSingerEntity, SingerEntityAction.GetSingerEntity);
			// The site table already holds one row in the fresh database, so this case passes
			// before = 1.
			CheckHelper(new SiteEntity { SiteName = "Second site" }, SiteEntityAction.Save, SiteEntityAction.RetrieveASiteEntity,
				SiteEntityAction.RetrieveSiteEntity, SiteEntityAction.GetSiteEntity, 1);
			CheckHelper(new StyleEntity { S_Name = "Blue" }, StyleEntityAction.Save, StyleEntityAction.RetrieveAStyleEntity,
				StyleEntityAction.RetrieveStyleEntity, StyleEntityAction.GetStyleEntity);
			CheckHelper(new TemplateEntity { T_Name = "Root" }, TemplateEntityAction.Save, TemplateEntityAction.RetrieveATemplateEntity,
				TemplateEntityAction.RetrieveTemplateEntity, TemplateEntityAction.GetTemplateEntity);
			CheckHelper(new UserEntity { U_Name = "user" }, UserEntityAction.Save, UserEntityAction.RetrieveAUserEntity,
				UserEntityAction.RetrieveUserEntity, UserEntityAction.GetUserEntity);
			CheckHelper(new VoteEntity { V_Title = "Vote" }, VoteEntityAction.Save, VoteEntityAction.RetrieveAVoteEntity,
				VoteEntityAction.RetrieveVoteEntity, VoteEntityAction.GetVoteEntity);

			AlbumEntity album = AlbumEntityAction.RetrieveAAlbumEntity(1);
			// The layer stores the date as text and the flag as 1 or 0, and converts them back by
			// the property types. Both must come back equal.
			Assert.Equal(new DateTime(2020, 5, 1), album.A_Date);
			Assert.True(album.A_Top);
			album.A_Name = "Renamed";
			// The entity was loaded, so IsPersistent is true and Save updates row 1. Single
			// confirms that no second row appeared.
			AlbumEntityAction.Save(album);
			Assert.Equal("Renamed", AlbumEntityAction.RetrieveAAlbumEntity(1).A_Name);
			Assert.Single(AlbumEntityAction.RetrieveAlbumEntity());
		}

		[Fact]
		public void DataSqlVoteEntityAction_ReadsWhatTheModelSaved()
		{
			// The items are separated by a carriage return, and the vote data is a string
			// separated by bars.
			VoteEntity saved = new VoteEntity { V_Title = "Best song", V_Items = "A\rB", V_VoteData = "3|4", V_Multiple = true };
			VoteEntityAction.Save(saved);
			// The DataSql types are separate classes from the model's, but they read the same vote
			// table by the model's key.
			DataSql.VoteEntity read = DataSql.VoteEntityAction.RetrieveAVoteEntity(saved.V_Id);
			Assert.Equal("Best song", read.V_Title);
			Assert.Equal("A\rB", read.V_Items);
			Assert.Equal("3|4", read.V_VoteData);
			Assert.True(read.V_Multiple);
			Assert.Single(DataSql.VoteEntityAction.RetrieveVoteEntity());
			Assert.Single(DataSql.VoteEntityAction.GetVoteEntity().Rows);
			Assert.Null(DataSql.VoteEntityAction.RetrieveAVoteEntity(saved.V_Id + 1));

			read.V_VoteData = "4|4";
			DataSql.VoteEntityAction.Save(read);
			DataSql.VoteEntityAction.Save(null);
			// The change saved through DataSql is read back through the model. The null save
			// between them changes nothing.
			Assert.Equal("4|4", VoteEntityAction.RetrieveAVoteEntity(saved.V_Id).V_VoteData);
		}
	}
}

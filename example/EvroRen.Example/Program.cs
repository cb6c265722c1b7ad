/*
 * Runs the site's main actions once, in order, and prints each result to the console. The steps
 * depend on each other: the fixed ids passed later (user 1, class 1, singer 1, album 1) are the
 * keys that the earlier adds get on a fresh database. The catalogue adds fill the song list and
 * the site counts that are printed next. The vote id is read back from the vote list rather than
 * assumed.
 */
using System;
using System.Data;
using EvroRen.Model;
using EvroRen.Utility;

namespace EvroRen.Example
{
	/// <summary>
	/// Does a site's part on a fresh evroren.db: members sign up and in, the catalogue fills, a vote is cast.
	/// </summary>
	internal static class Program
	{
		private static void Main()
		{
			Console.WriteLine("AddUser ann: " + DoUser.AddUser("ann", "secret", "ann@example.org", "", true, "", ""));
			Console.WriteLine("AddUser bob: " + DoUser.AddUser("bob", "secret", "bob@example.org", "", false, "", ""));
			// A second user with the name "ann" is expected to be refused and print False,
			// whatever the other fields hold.
			Console.WriteLine("AddUser ann again: " + DoUser.AddUser("ann", "other", "", "", false, "", ""));
			Console.WriteLine("CheckUser ann, right password: " + DoUser.CheckUser("ann", "secret", 0, "127.0.0.1"));
			Console.WriteLine("CheckUser ann, wrong password: " + DoUser.CheckUser("ann", "wrong", 0, "127.0.0.1"));
			// Id 1 is the key that ann's insert got, because she was the first user added.
			UserEntity ann = DoUser.GetUser(1);
			Console.WriteLine("GetUser ann: " + ann.U_Money + " points, level " + ann.U_Level);

			Console.WriteLine("AddMusicClass Pop: " + DoMusicClass.AddMusicClass("Pop"));
			Console.WriteLine("AddSinger Lin: " + DoSinger.AddSinger("Lin", "Pop", 1, "", "", true, 0, "L"));
			// The ids 1 passed here and in the song adds are the class and singer just created.
			// The class and singer names are passed again as copies.
			Console.WriteLine("AddAlbum Dawn: " + DoAlbum.AddAlbum("Dawn", 1, "Lin", 1, "Pop", new DateTime(2020, 5, 1), "", "", "", "", true, 0));
			Console.WriteLine("AddMusic Morning: " + DoMusic.AddMusic("Morning", 1, "Lin", 1, "Pop", 1, "Dawn", "", true, 3, "", ""));
			Console.WriteLine("AddMusic Evening: " + DoMusic.AddMusic("Evening", 1, "Lin", 1, "Pop", 1, "Dawn", "", false, 5, "", ""));
			// With "hot" the songs are expected in descending hit order, so Evening (5) prints
			// before Morning (3). The 0 takes every class.
			foreach (DataRow row in DoMusic.GetTopMusic("hot", 10, 0).Rows)
				Console.WriteLine("GetTopMusic: " + row["M_Name"] + " by " + row["M_SingerName"] + ", " + row["M_Hits"] + " hits");
			SiteEntity site = DoSite.GetSite();
			Console.WriteLine("GetSite: " + site.SiteUserNum + " members, " + site.SiteSingerNum + " singers, "
				+ site.SiteAlbumNum + " albums, " + site.SiteMusicNum + " songs");

			// The vote's items are one string, with each item separated by a carriage return.
			Console.WriteLine("AddVote: " + DoVote.AddVote("Best song?", "Morning\rEvening", false));
			// The first row of the vote list is taken as the vote just added, because it is the
			// only one.
			int voteId = (int)DoVote.GetMultiVote().Rows[0]["V_Id"];
			Console.WriteLine("AddData 0|1: " + DoVote.AddData(voteId, "0|1"));
			VoteEntity vote = DoVote.GetVote(voteId);
			// The carriage returns between items are shown as slashes so the line prints on one
			// line.
			Console.WriteLine("GetVote: " + vote.V_Title + " " + vote.V_Items.Replace('\r', '/') + " = " + vote.V_VoteData);
		}
	}
}

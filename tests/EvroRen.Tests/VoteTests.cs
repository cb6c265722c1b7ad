/*
 * Tests the vote helpers, where items are text with one choice per \r-separated line and
 * V_VoteData keeps one count per item joined by |. Each test finds its vote through GetMultiVote,
 * whose first row is the newest vote.
 */
using System.Data;
using EvroRen.Model;
using EvroRen.Utility;
using Xunit;

namespace EvroRen.Tests
{
	public class VoteTests : DatabaseTest
	{
		/// <summary>
		/// Relies on the newest-first order that the last test checks.
		/// </summary>
		private static int NewestVoteId()
		{
			return (int)DoVote.GetMultiVote().Rows[0]["V_Id"];
		}

		[Fact]
		public void AddVote_MakesOneZeroCountPerLineOfItems()
		{
			// Leading and trailing \r are dropped, so three items give three zero counts.
			Assert.True(DoVote.AddVote("Best song", "\rA\rB\rC\r", true));
			VoteEntity vote = DoVote.GetVote(NewestVoteId());
			Assert.Equal("Best song", vote.V_Title);
			Assert.Equal("A\rB\rC", vote.V_Items);
			Assert.Equal("0|0|0", vote.V_VoteData);
			Assert.True(vote.V_Multiple);
			Assert.Null(DoVote.GetVote(NewestVoteId() + 1));
		}

		[Fact]
		public void EditVote_IsRefusedWhenTheNumberOfItemsChanges()
		{
			DoVote.AddVote("Best song", "A\rB", false);
			int id = NewestVoteId();
			// Three items against two stored counts is refused and leaves the title unchanged; two
			// items with a trailing \r are accepted.
			Assert.False(DoVote.EditVote(id, "Changed", "A\rB\rC", true));
			Assert.Equal("Best song", DoVote.GetVote(id).V_Title);
			Assert.True(DoVote.EditVote(id, "Changed", "X\rY\r", true));
			VoteEntity vote = DoVote.GetVote(id);
			Assert.Equal("Changed", vote.V_Title);
			Assert.Equal("X\rY", vote.V_Items);
			Assert.True(vote.V_Multiple);
			Assert.False(DoVote.EditVote(id + 1, "Changed", "X\rY", true));
		}

		[Fact]
		public void AddData_AddsABallotToTheCounts()
		{
			DoVote.AddVote("Best song", "A\rB\rC", true);
			int id = NewestVoteId();
			// Each ballot adds position by position: 1|0|1 plus 0|0|1 gives 1|0|2.
			Assert.True(DoVote.AddData(id, "1|0|1"));
			Assert.True(DoVote.AddData(id, "0|0|1"));
			Assert.Equal("1|0|2", DoVote.GetVote(id).V_VoteData);
			Assert.False(DoVote.AddData(id + 1, "1|0|0"));
		}

		[Fact]
		public void DelVote_DeletesOnlyAVoteThatIsThere()
		{
			DoVote.AddVote("Best song", "A\rB", false);
			int id = NewestVoteId();
			Assert.True(DoVote.DelVote(id));
			Assert.Null(DoVote.GetVote(id));
			Assert.False(DoVote.DelVote(id));
		}

		[Fact]
		public void GetMultiVote_ListsTheNewestFirst()
		{
			DoVote.AddVote("First", "A\rB", false);
			DoVote.AddVote("Second", "A\rB", false);
			DataTable votes = DoVote.GetMultiVote();
			Assert.Equal(2, votes.Rows.Count);
			Assert.Equal("Second", votes.Rows[0]["V_Title"]);
			Assert.Equal("First", votes.Rows[1]["V_Title"]);
		}
	}
}

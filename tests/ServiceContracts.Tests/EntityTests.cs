/*
 * Checks how entity associations stay in step when either side changes, how property change events
 * fire, and how a background task's status log is built.
 */
using System;
using System.Collections.Generic;
using ServiceContracts;
using Xunit;

namespace ServiceContracts.Tests
{
	public class EntityTests
	{
		[Fact]
		public void AssigningAReferenceKeepsBothSidesAndTheKeyInStep()
		{
			JobItem item = new JobItem { JobItemID = Guid.NewGuid() }, other = new JobItem { JobItemID = Guid.NewGuid() };
			// Assigning the reference adds the slab to the item's collection and copies the item's
			// key.
			JobSlab jobSlab = new JobSlab { JobItem = item };
			Assert.Contains(jobSlab, item.JobSlabs);
			Assert.Equal(item.JobItemID, jobSlab.JobItemUID);
			// Adding the slab to another item's collection moves it off the first item.
			other.JobSlabs.Add(jobSlab);
			Assert.Same(other, jobSlab.JobItem);
			Assert.Empty(item.JobSlabs);
			// Once the reference is assigned, writing the key directly throws.
			Assert.Throws<System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException>(() => jobSlab.JobItemUID = Guid.NewGuid());

			Slab slab = new Slab { SlabID = Guid.NewGuid() };
			WishListSlab wish = new WishListSlab { Slab = slab };
			Assert.Contains(wish, slab.WishListSlabs);
			Assert.Equal(slab.SlabID, wish.SlabUID);

			Slab parent = new Slab { SlabID = Guid.NewGuid() }, child = new Slab();
			child.Slab1 = parent;
			Assert.Contains(child, parent.Slabs);
			Assert.Equal(parent.SlabID, child.ParentSlabUID);
			parent.Slabs.Remove(child);
			// Removing the child from its parent's Slabs clears both the reference and the
			// nullable ParentSlabUID.
			Assert.Null(child.Slab1);
			Assert.Null(child.ParentSlabUID);

			Job job = new Job { JobID = Guid.NewGuid() };
			item.Job = job;
			Assert.Contains(item, job.JobItems);
			Assert.Equal(job.JobID, item.JobUID);
		}

		[Fact]
		public void ChangeEventsFireOnlyForADifferentValue()
		{
			Slab slab = new Slab { Name = "A" };
			List<string> seen = new List<string>();
			slab.PropertyChanging += (s, e) => seen.Add("changing");
			slab.PropertyChanged += (s, e) => seen.Add(e.PropertyName);
			slab.Name = "A";
			Assert.Empty(seen);
			slab.Name = "B";
			// Assigning the same value raises nothing; a new value raises PropertyChanging before
			// PropertyChanged.
			Assert.Equal(new[] { "changing", "Name" }, seen);
			Assert.Equal("B", slab.Name);
		}

		[Fact]
		public void StatusLogPrependsAndAppendsInOrder()
		{
			BackgroundTask task = new BackgroundTask();
			DateTime at = new DateTime(2024, 3, 5, 14, 7, 9);
			task.AppendStatus("second", at);
			task.PrependStatus("first", at);
			task.AppendStatus("third", at);
			// Each entry is the time in "G" format, then ": " and the text, one entry per line;
			// prepending puts an entry above the earlier ones.
			Assert.Equal(new[] { at.ToString("G") + ": first", at.ToString("G") + ": second", at.ToString("G") + ": third" },
				task.Status.Split(new[] { Environment.NewLine }, StringSplitOptions.None));
		}
	}
}

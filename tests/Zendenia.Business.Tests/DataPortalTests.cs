/*
 * Tests how DataPortalManager builds portal contexts and how they behave. The first test checks
 * which action and result a save context gets from a row's state and the save mode. The others
 * check how a failure message is built, that queued tasks finish before a stored exception is
 * rethrown, and what the context manager's validity check refuses or strips. Row sets its state
 * and key through SetDataRowContext, and RelatedCriteria carries one relation name for the check
 * to remove.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.Security;

namespace Zendenia.Business.Tests
{
	public class DataPortalTests
	{
		internal class Row : ServiceDataRowBase
		{
			public Row(string key, DataRowState state)
			{
				// The key given here comes back as the context's ResourceItemId.
				this.SetDataRowContext(null, state, key);
			}
		}

		internal class RelatedCriteria : IRelationItemsProvider
		{
			/// <summary>
			/// A mutable list, so that EnsureIsValid can empty it.
			/// </summary>
			public IList RelationItems { get; } = new List<string> { "Children" };
		}

		[Fact]
		public void NewContextsResolveActionAndSkipWhatNeedsNoCall()
		{
			var added = DataPortalManager.NewSaveItemContext("Order", null, new Row("42", DataRowState.Added), SaveMode.Default);
			var unchanged = DataPortalManager.NewSaveItemContext("Order", null, new Row("43", DataRowState.Unchanged), SaveMode.Default);
			var forced = DataPortalManager.NewSaveItemContext("Order", null, new SaveContext<Row>(new Row("44", DataRowState.Unchanged), new SaveSettings { Mode = SaveMode.ForceUpdateForAll }));
			var empty = DataPortalManager.NewSaveContext<Row>("Order", "Save", null, (SaveContext<Row>)null);
			var items = DataPortalManager.NewSaveItemsContext<Row>("Order", "strategy", new SaveContext<IDataRowProvider<Row>>(new DataRowProvider<Row>(new[] { new Row("1", DataRowState.Deleted) }), null));

			// An Added row maps to AddItems with no result yet, and its key "42" becomes
			// ResourceItemId.
			Assert.Equal(("AddItems", DataPortalResult.None, "42"), (added.Action, added.Result, added.ResourceItemId));
			// An Unchanged row under the default mode is Skipped.
			Assert.Equal(DataPortalResult.Skipped, unchanged.Result);
			// ForceUpdateForAll turns the unchanged row into an update: the resolved state is
			// Modified, while the row's own state stays Unchanged.
			Assert.Equal(("UpdateItems", DataPortalResult.None, DataRowState.Modified), (forced.Action, forced.Result, forced.GetDataRowStateResolved()));
			Assert.Equal(DataRowState.Unchanged, forced.GetDataRowState());
			// A null save context gives Skipped rather than an error.
			Assert.Equal(DataPortalResult.Skipped, empty.Result);
			Assert.Equal(("SaveItems", "strategy", DataPortalResult.None), (items.Action, items.StrategyContext, items.Result));
			Assert.True(Assert.Single(items.ResourceItems).DataRowStateIsDeleted);
			// A null row, unlike a null save context, throws.
			Assert.Throws<ArgumentNullException>(() => DataPortalManager.NewSaveItemContext<Row>("Order", null, (Row)null, SaveMode.Default));
		}

		[Fact]
		public void FailureIsDescribedFromTheContext()
		{
			var criteria = new CommandCriteria { CriteriaId = "open", Parameters = new ParameterCollection() };
			var context = DataPortalManager.NewContext("Order", "Execute", null, criteria);
			// The parameter is added through the context, and the assertion below finds it in the
			// criteria's own collection.
			context.Parameters.Add("ServerId", "5");

			var exception = DataPortalManager.GetDataPortalException(new InvalidOperationException("x"), context);

			// The message is the prefix, then resource.action, then the criteria id in
			// parentheses.
			Assert.Equal("Data Portal Failed: Order.Execute (open)", exception.Message);
			Assert.IsType<InvalidOperationException>(exception.InnerException);
			Assert.Equal("5", criteria.Parameters.ValueToString("ServerId", null));
			// With neither an exception nor a context, only the prefix is left.
			Assert.Equal("Data Portal Failed", DataPortalManager.GetDataPortalException(null, null).Message);
		}

		[Fact]
		public async Task TasksRunBeforeTheStoredExceptionIsThrown()
		{
			var context = DataPortalManager.NewContext("Order", "GetItem", null, new Row("7", DataRowState.Unchanged));
			var ran = false;
			context.Tasks.Add(Task.Run(() => ran = true));
			context.Exception = new InvalidOperationException("stored");

			// DoTaskAsync lets the queued task run before the stored exception is thrown, sets the
			// result to Failed and empties the task list.
			await Assert.ThrowsAsync<InvalidOperationException>(() => context.DoTaskAsync());
			Assert.True(ran);
			Assert.Equal(DataPortalResult.Failed, context.Result);
			Assert.Empty(context.Tasks);
			var copy = (DataPortalContext<Row, Row>)((IDataPortalContext)context).Copy(false);
			// The copy has its result and exception reset but keeps the row key.
			Assert.Equal((DataPortalResult.None, null, "7"), (copy.Result, copy.Exception, copy.ResourceItemId));
		}

		[Fact]
		public void EnsureIsValidRefusesDeletedRowsAndStripsRelations()
		{
			var manager = new DataPortalContextManager();
			var deleted = DataPortalManager.NewContext("Order", "DeleteItems", null, new Row("1", DataRowState.Deleted));
			var related = DataPortalManager.NewContext<object, RelatedCriteria>("Order", "GetItems", null, new RelatedCriteria(), null);

			// By default, a context on a Deleted row is refused with UnauthorizedException.
			Assert.Throws<UnauthorizedException>(() => manager.EnsureIsValid(deleted));
			manager.EnsureIsValid(related);
			// The relation names on the criteria are removed.
			Assert.Empty(related.RelationItemsProvider.RelationItems);

			manager.AllowDataRowStateIsDeleted = true;
			// With deleted rows allowed, the same context now passes.
			manager.EnsureIsValid(deleted);
			deleted.InitializeAffectedResources(null);
			var resource = Assert.Single(deleted.AffectedResources);
			// The single affected resource is built from the context's resource, its action and
			// the row key.
			Assert.Equal(("Order", "DeleteItems", "1"), (resource.Resource, resource.Action, resource.ResourceItemId));
		}
	}
}

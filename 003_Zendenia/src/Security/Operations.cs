/*
 * Names the authorization operations as string constants and turns either a row change state or a
 * set of OperationTypes flags into those names. GetOperation covers a single changed row, while
 * GetOperations expands a flag combination into a list of names in one fixed order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Zendenia.Data;

namespace Zendenia.Security
{
	/// <summary>
	/// Defines authorization operations.
	/// </summary>
	public static class Operations
	{
		public const string DeleteItems = "DeleteItems";
		public const string NewItems = "NewItems";
		public const string GetItems = "GetItems";
		public const string GetItemsMetadata = "GetItemsMetadata";
		public const string AddItems = "AddItems";
		public const string UpdateItems = "UpdateItems";
		public const string UpdateItemValues = "UpdateItemValues";
		public const string SaveItems = "SaveItems";
		public const string Execute = "Execute";

		/// <summary>
		/// Maps a changed row to the operation that writes it: Modified gives UpdateItems, Added
		/// gives AddItems and Deleted gives DeleteItems; any other state falls through to null, so
		/// callers must handle a row that needs no write.
		/// </summary>
		public static string GetOperation(DataRowState state)
		{
			switch (state)
			{
				case DataRowState.Modified:
					return UpdateItems;
				case DataRowState.Added:
					return AddItems;
				case DataRowState.Deleted:
					return DeleteItems;
			}
			return null;
		}
		public static Collection<string> GetOperations()
		{
			return GetOperations(OperationTypes.All);
		}
		public static Collection<string> GetOperations(OperationTypes operationTypes)
		{
			// Each check below needs every bit of that flag to be set, and names are appended in
			// this declaration order whatever order the flags were combined in, so GetItems |
			// DeleteItems yields DeleteItems then GetItems.
			var operations = new List<string>();
			if ((operationTypes & OperationTypes.DeleteItems) == OperationTypes.DeleteItems)
				operations.Add(Operations.DeleteItems);
			if ((operationTypes & OperationTypes.NewItems) == OperationTypes.NewItems)
				operations.Add(Operations.NewItems);
			if ((operationTypes & OperationTypes.GetItems) == OperationTypes.GetItems)
				operations.Add(Operations.GetItems);
			if ((operationTypes & OperationTypes.GetItemsMetadata) == OperationTypes.GetItemsMetadata)
				operations.Add(Operations.GetItemsMetadata);
			if ((operationTypes & OperationTypes.AddItems) == OperationTypes.AddItems)
				operations.Add(Operations.AddItems);
			if ((operationTypes & OperationTypes.UpdateItems) == OperationTypes.UpdateItems)
				operations.Add(Operations.UpdateItems);
			if ((operationTypes & OperationTypes.UpdateItemValues) == OperationTypes.UpdateItemValues)
				operations.Add(Operations.UpdateItemValues);
			if ((operationTypes & OperationTypes.SaveItems) == OperationTypes.SaveItems)
				operations.Add(Operations.SaveItems);
			if ((operationTypes & OperationTypes.Execute) == OperationTypes.Execute)
				operations.Add(Operations.Execute);
			return new Collection<string>(operations);
		}
	}
}

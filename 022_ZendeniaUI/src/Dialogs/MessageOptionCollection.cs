/*
 * Holds the options of a message dialog and tracks by id which one is the default and which one
 * cancels. Ids are compared case-insensitively, and the id setters only accept an id already in
 * the collection, so options must be added before they are marked. The Add helpers build standard
 * option sets with text from ResourceKeyManager.Current, and Copy, Import and Find let
 * MessageContext duplicate and query collections.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Zendenia.Collections;
using Zendenia.Resources;

namespace Zendenia.UI.Dialogs
{
	public class MessageOptionCollection : Collection<MessageOption>
	{
		#region Private Fields

		/// <summary>
		/// Stored ids, null when unset; the option properties resolve them again on every read.
		/// </summary>
		private string _DefaultMessageOptionId;
		private string _CancelMessageOptionId;

		#endregion
		#region Public Properties

		public MessageOption DefaultMessageOption
		{
			get
			{
				if (string.IsNullOrWhiteSpace(this.DefaultMessageOptionId))
					return null;

				// Because the lookup runs on each read, removing the option later makes this
				// return null while the id stays set.
				return this.Where(o => o.Id.Equals(this.DefaultMessageOptionId, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
			}
		}
		public string DefaultMessageOptionId
		{
			get { return _DefaultMessageOptionId; }
			set
			{
				if (string.IsNullOrWhiteSpace(value))
				{
					_DefaultMessageOptionId = null;
					return;
				}
				// An id that is not in the collection is ignored and the previous value kept; for
				// example AddYesNo("Maybe") leaves DefaultMessageOptionId null.
				if (this.Where(o => o.Id.Equals(value, StringComparison.OrdinalIgnoreCase)).FirstOrDefault() != null)
					_DefaultMessageOptionId = value;
			}
		}
		public MessageOption CancelMessageOption
		{
			get
			{
				if (string.IsNullOrWhiteSpace(this.CancelMessageOptionId))
					return null;

				return this.Where(o => o.Id.Equals(this.CancelMessageOptionId, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
			}
		}

		public string CancelMessageOptionId
		{
			get { return _CancelMessageOptionId; }
			set
			{
				if (string.IsNullOrWhiteSpace(value))
				{
					_CancelMessageOptionId = null;
					return;
				}
				if (this.Where(o => o.Id.Equals(value, StringComparison.OrdinalIgnoreCase)).FirstOrDefault() != null)
					_CancelMessageOptionId = value;
			}
		}

		#endregion
		#region Public Properties (Virtual)

		public bool AnswerIsYes
		{
			get
			{
				return this.IsAnswer("Yes");
			}
		}

		#endregion
		#region Public Methods

		/// <summary>
		/// Appends without a duplicate check; adding the same id twice gives two options, and
		/// lookups then return the first match.
		/// </summary>
		public void Add(string id, string message, bool isDefault, bool isCancel)
		{
			var item = new MessageOption(id, message);

			this.Add(item);

			if (isDefault)
				this.DefaultMessageOptionId = id;

			if (isCancel)
				this.CancelMessageOptionId = id;
		}
		public void AddCancel()
		{
			this.AddCancel(false, true);
		}
		public void AddCancel(bool isDefault, bool isCancel)
		{
			// The id is the fixed string Cancel; the second argument, taken from
			// ResourceKeyManager.Current, becomes the display text.
			this.Add("Cancel", ResourceKeyManager.Current.CancelOptionId, isDefault, isCancel);
		}
		public void AddNo()
		{
			this.AddNo(false, false);
		}
		public void AddNo(bool isDefault, bool isCancel)
		{
			this.Add("No", ResourceKeyManager.Current.NoOptionId, isDefault, isCancel);
		}
		public void AddOk()
		{
			this.AddOk(false, false);
		}
		public void AddOk(bool isDefault, bool isCancel)
		{
			this.Add("Ok", ResourceKeyManager.Current.OkOptionId, isDefault, isCancel);
		}
		public void AddOkCancel(string defaultId)
		{
			this.Add("Ok", ResourceKeyManager.Current.OkOptionId, false, false);
			// Cancel is flagged as the cancel option, and the default is set last, once both ids
			// exist, so the setter accepts Ok or Cancel.
			this.Add("Cancel", ResourceKeyManager.Current.CancelOptionId, false, true);
			this.DefaultMessageOptionId = defaultId;
		}
		public void AddYes()
		{
			this.Add("Yes", ResourceKeyManager.Current.YesOptionId, false, false);
		}
		public void AddYesNo(string defaultId)
		{
			this.Add("Yes", ResourceKeyManager.Current.YesOptionId, false, false);
			this.Add("No", ResourceKeyManager.Current.NoOptionId, false, true);
			this.DefaultMessageOptionId = defaultId;
		}
		public void AddYesNoCancel(string defaultId)
		{
			this.Add("Yes", ResourceKeyManager.Current.YesOptionId, false, false);
			this.Add("No", ResourceKeyManager.Current.NoOptionId, false, false);
			this.Add("Cancel", ResourceKeyManager.Current.CancelOptionId, false, true);
			this.DefaultMessageOptionId = defaultId;
		}
		public void AddYesNoToAll(string defaultId)
		{
			this.Add("Yes", ResourceKeyManager.Current.YesOptionId, false, false);
			this.Add("YesToAll", ResourceKeyManager.Current.YesToAllOptionId, false, false);
			// In this set No, not NoToAll, is the cancel option.
			this.Add("No", ResourceKeyManager.Current.NoOptionId, false, true);
			this.Add("NoToAll", ResourceKeyManager.Current.NoToAllOptionId, false, false);
			this.DefaultMessageOptionId = defaultId;
		}
		public bool Contains(string questionOptionId)
		{
			if (this.Find(questionOptionId) != null)
				return true;

			return false;
		}
		public bool Contains(string[] questionOptionIds)
		{
			if (questionOptionIds == null || questionOptionIds.Length == 0)
				return false;

			// True when the id of any option matches any listed id, ignoring case.
			if (this.Where(o => questionOptionIds.Contains(o.Id, StringComparer.OrdinalIgnoreCase)).FirstOrDefault() != null)
				return true;

			return false;
		}
		public MessageOptionCollection Copy()
		{
			var instance = new MessageOptionCollection();

			instance.Import(this);
            // The ids are assigned after Import because the setters reject ids not yet in the
            // collection.
            instance.DefaultMessageOptionId = this.DefaultMessageOptionId;
            instance.CancelMessageOptionId = this.CancelMessageOptionId;

			return instance;
		}
		public MessageOption Find(string questionOptionId)
		{
			if (string.IsNullOrWhiteSpace(questionOptionId))
				return null;

			return this.Where(o => o.Id.Equals(questionOptionId, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
		}
		public void Import(IEnumerable<MessageOption> items)
		{
			if (items == null)
				return;

			foreach (var item in items)
			{
				// With a MessageOption argument this resolves to the base reference check, not the
				// id-based overloads, so an equal-id option that is a different instance is still
				// added.
				if (!this.Contains(item))
					this.Add(item.Copy());
			}
		}
		public bool IsAnswer(string answerId)
		{
			// Requires exactly one option, so {Yes} matches Yes while {Yes, No} or an empty set
			// never does.
			if (this.Count != 1)
				return false;

			if (!this[0].Id.Equals(answerId, StringComparison.OrdinalIgnoreCase))
				return false;

			return true;
		}
		public override string ToString()
		{
			return this.JoinToString(", ");
		}

		#endregion
	}
}

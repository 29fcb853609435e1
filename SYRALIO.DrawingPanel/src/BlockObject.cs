/*
 * Keeps a list of point and line objects and reports changes to it through its own BeforeChange
 * and Changed events. Add raises BeforeChange, appends the item and raises Changed, then
 * subscribes to the item's BeforeDataChange and DataChanged. Later edits to a stored item are
 * therefore passed on as the same two collection events. Listeners do not need to watch each item
 * themselves.
 */
using System;
using System.Collections;

namespace SYRALIO
{
	public class BlockObject : CollectionBase
	{
		#region Constants

		private const string m_ClassName = "BlockObject";

		#endregion

		#region Constructors

		public BlockObject()
		{
		}

		#endregion

		#region Events

		public event EventHandler BeforeChange;
		public event EventHandler Changed;

		#endregion

		#region Public Methods

		public void Add(PointObject point)
		{
			OnBeforeChange();
			this.List.Add(point);
			OnChanged();

			// A null item is still appended but gets no handlers. Subscribing happens only after
			// Changed has fired, so events the item raises during Add are not passed on.
			if(point != null)
			{
				point.BeforeDataChange += new EventHandler(BeforeDataChange);
				point.DataChanged += new EventHandler(DataChanged);
			}
		}

		public void Add(LineObject line)
		{
			OnBeforeChange();
			this.List.Add(line);
			OnChanged();

			if(line != null)
			{
				line.BeforeDataChange += new EventHandler(BeforeDataChange);
				line.DataChanged += new EventHandler(DataChanged);
			}
		}

		#endregion

		#region Protected Methods

		protected virtual void OnBeforeChange()
		{
			if(BeforeChange != null) BeforeChange(this, EventArgs.Empty);
		}
		protected virtual void OnChanged()
		{
			if(Changed != null) Changed(this, EventArgs.Empty);
		}

		#endregion

		#region Private Methods

		private void BeforeDataChange(object sender, EventArgs e)
		{
			OnBeforeChange();
		}
		private void DataChanged(object sender, EventArgs e)
		{
			OnChanged();
		}

		#endregion
	}
}

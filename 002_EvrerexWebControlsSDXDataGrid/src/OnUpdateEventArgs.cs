/*
 * Defines the update-post handler signature and its event data, which passes one DataSet to the
 * handler.
 */
using System;
using System.Data;

namespace Evrerex.Web.Controls.SDXDataGrid
{
    /// <summary>
    /// Handles the grid's update post.
    /// </summary>
    public delegate void EH_OnUpdate(object sender, OnUpdateEventArgs e);

    public class OnUpdateEventArgs : System.EventArgs 
    {
    	/// <summary>
    	/// Public mutable field, so any handler can read the DataSet or reassign it on this args
    	/// object.
    	/// </summary>
    	public System.Data.DataSet Dataset;
    	public OnUpdateEventArgs(System.Data.DataSet _Dataset)
    	{
    		Dataset = _Dataset;
    	}	
    }
}

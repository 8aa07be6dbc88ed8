// TEMPORARY placeholder for Admin/AdminForm.cs while src\Admin is out of the build; the admin helper deletes this file.
using System;
using SelvaVex.Director.Client.Core;

namespace SelvaVex.Director.Client.Admin
{
	public class AdminForm : MasterForm
	{
		public AdminForm(Guid id, Master master)
			: base(id, master)
		{
		}
	}
}

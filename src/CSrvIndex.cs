/*
 * Keeps three static dictionaries in step, so a server can be found from its list view row, its
 * row can be found from the server, and a server can be found from its integer UID. Add writes to
 * all three and each Remove deletes from all three, so servers should enter and leave only through
 * these methods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace xrServerManager
{
	public static class CSrvIndex
	{
        #region - fields
		static Dictionary<ListViewItem, CServer> dictLvSrv;
		static Dictionary<CServer, ListViewItem> dictSrvLv;
		static Dictionary<Int32, CServer> dictUidSrv;
		#endregion
		#region - constructors
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static CSrvIndex()
		{
			dictLvSrv = new Dictionary<ListViewItem, CServer>();
			dictSrvLv = new Dictionary<CServer, ListViewItem>();
			dictUidSrv = new Dictionary<Int32, CServer>();
		}
		#endregion
		#region -methods

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Add(CServer server, ListViewItem item)
		{
			// Dictionary.Add throws on a duplicate item, server or UID; a throw from the second or
			// third call leaves the earlier entries in place.
			dictLvSrv.Add(item, server);
			dictSrvLv.Add(server, item);
			dictUidSrv.Add(server.UID, server);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Remove(ListViewItem item)
		{
			// The server is looked up through dictLvSrv twice, so the item entry has to be removed
			// last; an unknown item throws KeyNotFoundException.
			dictSrvLv.Remove(dictLvSrv[item]);
			dictUidSrv.Remove(dictLvSrv[item].UID);
			dictLvSrv.Remove(item);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Remove(CServer server)
		{
			dictLvSrv.Remove(dictSrvLv[server]);
			dictSrvLv.Remove(server);
			dictUidSrv.Remove(server.UID);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static CServer GetServer(ListViewItem item)
		{
			return dictLvSrv[item];
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static CServer GetServer(Int32 uid)
		{
			// Unlike the other lookups, an unknown UID returns null instead of throwing.
			if (dictUidSrv.ContainsKey(uid))
			{
				return dictUidSrv[uid];
			}
			else
			{
				return null;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static ListViewItem GetListItem(CServer server)
		{
			return dictSrvLv[server];
		}

		#endregion
	}
}

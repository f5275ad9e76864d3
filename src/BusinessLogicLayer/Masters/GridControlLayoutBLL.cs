/*
 * Stores named grid layouts per login and grid key, each held as a blob in PLAYOUT with a CDEFAULT
 * flag. Callers pass the user in explicitly, and every query is limited to that user's LoginName.
 * A layout can be saved, listed, read by name or as the default, deleted, made the default, or
 * have the default cleared.
 */
using System;
using System.Linq;
using Model;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class GridControlLayoutBLL : bllBase
    {
        public GridControlLayoutBLL(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetUserAllLayoutConfig(string vKey, modUsers vCurrentUser)
        {
            return ZipQuery("SELECT CLAYOUTNAME, CDEFAULT FROM GridLayout WHERE CLOGINNAME = ? AND CKEY = ? ORDER BY CLAYOUTNAME", vCurrentUser.LoginName, vKey);
        }

        /// <summary>
        /// Default sets Y on the named layout and N on every other layout of that user and key,
        /// leaving exactly one default.
        /// </summary>
        public string OperateLayoutConfig(GridControlLayoutSC vGridControlLayout, string vUact, modUsers vCurrentUser)
        {
            // The key values are listed in the order of the WHERE clauses below and are reused by
            // each branch.
            object[] vLayout = { vCurrentUser.LoginName, vGridControlLayout.CKEY, vGridControlLayout.CLAYOUTNAME };
            if (string.IsNullOrWhiteSpace(vGridControlLayout.CLAYOUTNAME))
                throw Refuse("A layout name is required");
            // Only Save can create a layout; every other action first requires the layout to
            // exist. Because of that order, an unknown action on a layout that does not exist gets
            // the no-layout error.
            if (vUact == "Save")
            {
                // Save works as an update-or-insert. PLAYOUT goes before the key values for the
                // UPDATE's SET and after them for the INSERT's columns. The insert does not set
                // CDEFAULT.
                if (ExecuteNonQuery("UPDATE GridLayout SET PLAYOUT = ? WHERE CLOGINNAME = ? AND CKEY = ? AND CLAYOUTNAME = ?", new object[] { vGridControlLayout.PLAYOUT }.Concat(vLayout).ToArray()) == 0)
                    ExecuteNonQuery("INSERT INTO GridLayout (CLOGINNAME, CKEY, CLAYOUTNAME, PLAYOUT) VALUES (?, ?, ?, ?)", vLayout.Concat(new object[] { vGridControlLayout.PLAYOUT }).ToArray());
            }
            else if (Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM GridLayout WHERE CLOGINNAME = ? AND CKEY = ? AND CLAYOUTNAME = ?", vLayout)) == 0)
                throw Refuse("There is no layout " + vGridControlLayout.CLAYOUTNAME);
            else if (vUact == "Delete")
                ExecuteNonQuery("DELETE FROM GridLayout WHERE CLOGINNAME = ? AND CKEY = ? AND CLAYOUTNAME = ?", vLayout);
            else if (vUact == "Default")
                ExecuteNonQuery("UPDATE GridLayout SET CDEFAULT = CASE WHEN CLAYOUTNAME = ? THEN 'Y' ELSE 'N' END WHERE CLOGINNAME = ? AND CKEY = ?", vGridControlLayout.CLAYOUTNAME, vCurrentUser.LoginName, vGridControlLayout.CKEY);
            else
                throw Refuse("A layout is saved, deleted or made the default, not " + vUact);
            return "Layout " + vGridControlLayout.CLAYOUTNAME + ": " + vUact + " done";
        }

        public byte[] GetUserLayoutConfig(GridControlLayoutSC vGridControlLayout, modUsers vCurrentUser)
        {
            return ExecuteScalar("SELECT PLAYOUT FROM GridLayout WHERE CLOGINNAME = ? AND CKEY = ? AND CLAYOUTNAME = ?", vCurrentUser.LoginName, vGridControlLayout.CKEY, vGridControlLayout.CLAYOUTNAME) as byte[];
        }

        public byte[] LoadDefaultLayout(string vKey, modUsers vCurrentUser)
        {
            // Returns null when no layout for the key is flagged Y, as happens after
            // ClearAllDefaultLayoutConfig.
            return ExecuteScalar("SELECT PLAYOUT FROM GridLayout WHERE CLOGINNAME = ? AND CKEY = ? AND CDEFAULT = 'Y'", vCurrentUser.LoginName, vKey) as byte[];
        }

        public void ClearAllDefaultLayoutConfig(string vKey, modUsers vCurrentUser)
        {
            ExecuteNonQuery("UPDATE GridLayout SET CDEFAULT = 'N' WHERE CLOGINNAME = ? AND CKEY = ?", vCurrentUser.LoginName, vKey);
        }
    }
}

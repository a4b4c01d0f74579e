using System;
using System.Collections.Generic;

namespace BehaviorEditor
{
    #region CLASSES

    /// <summary>
    /// A catalogue entry: the name is shown in both list boxes, and the description appears in
    /// TB_description. Routines store only the chunk's dictionary key.
    /// </summary>
    public class Chunk
    {
        public Chunk(string aName, string aDescription)
        {
            this.name = aName;
            this.description = aDescription;
        }

        public string name;
        public string description;
    }

    public class Routine
    {
        public Routine()
        {

        }

        /// <summary>
        /// This is left null by the constructor, so every creator must assign a list before use, as
        /// LoadFromFile does.
        /// </summary>
        public List<int> chunks;
    }

    public class Event
    {
        public Event(string aEvent, string aDescription, List<Routine> aRoutines)
        {
            this.name = aEvent;
            this.description = aDescription;
            this.routines = aRoutines;
        }

        public string name;
        public string description;
        /// <summary>
        /// This list is replaced wholesale by LoadFromFile for each event found in a file.
        /// </summary>
        public List<Routine> routines;
    }
    #endregion

    #region MODULES

    sealed public class FileTokens
    {
        // Checks if the token is devoid of useful characters
        // Used for reading files
        public static bool IsBlank(string str)
        {
            // Returns true for tokens that List.RemoveAll should discard. The separate "" check is
            // already covered by the whitespace check below. Brackets are kept, because
            // LoadFromFile counts them to find where an event ends.
            bool removable = false;

            if (str.Equals(""))
                removable = true;

            if (str.Trim().Equals(""))
                removable = true;

            return removable;
        }
    }

    #endregion
}

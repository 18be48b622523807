namespace Eltanix.Levels
{
    public static class LevelUtils
    {
        #region Public

        /// <summary>
        /// Returns a string representation of a level Chapter.
        /// </summary>
        /// <returns>The to string.</returns>
        /// <param name="chapter">Chapter.</param>
        public static string ChapterToString (Chapter chapter)
        {
            switch (chapter)
            {
                case Chapter.ONE:
                    return "1";

                case Chapter.TWO:
                    return "2";

                case Chapter.THREE:
                    return "3";

                case Chapter.FOUR:
                    return "4";

                case Chapter.FIVE:
                    return "5";

                default:
                    return "5";
            }
        }

        /// <summary>
        /// Returns a string representation of a level type.
        /// </summary>
        /// <returns>The to string.</returns>
        /// <param name="levelType">Type of the level.</param>
        public static string LevelTypeToString (LevelTypes levelType)
        {
            switch (levelType)
            {
                case LevelTypes.ONE:
                    return "1";

                case LevelTypes.TWO:
                    return "2";

                case LevelTypes.THREE:
                    return "3";

                case LevelTypes.FOUR:
                    return "4";

                case LevelTypes.FIVE:
                    return "5";

                case LevelTypes.SIX:
                    return "6";

                case LevelTypes.BOSS:
                    return "B";

                case LevelTypes.ENDLESS:
                    return "E";

                default:
                    return "E";
            }
        }

        /// <summary>
        /// Returns the chapter/level combo as a string.
        /// </summary>
        /// <returns>The level string.</returns>
        /// <param name="chapter">Chapter.</param>
        /// <param name="levelType">Type of the level.</param>
        public static string ChapterAndLevelToString (Chapter chapter, LevelTypes levelType)
        {
            return string.Format ("{0} - {1}", ChapterToString (chapter), LevelTypeToString (levelType));
        }
        #endregion
    }
}

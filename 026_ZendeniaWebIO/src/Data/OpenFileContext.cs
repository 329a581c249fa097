/*
 * Carries the path of a file to open, plus an untyped StrategyContext and a Cancel flag; both
 * Create factories set only Path, taken either directly or from an ItemContext.
 */
namespace Zendenia.Web.IO.Data
{
    using Zendenia.IO.Data;
    using System;

    public class OpenFileContext
    {
        #region Properties
        public string Path { get; set; }
        public Object StrategyContext { get; set; }
        public bool Cancel { get; set; }
        #endregion

        #region Methods
        public static OpenFileContext Create(string path)
        {
            return new OpenFileContext() { Path = path };
        }

        public static OpenFileContext Create(ItemContext context)
        {
            return new OpenFileContext() { Path = context.Path };
        }
        #endregion
    }
}

/*
 * Holds shared static state for a translation pass: pairs are added to translationList, then
 * execute walks them in order and branches on each pair's first element.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

namespace ralrivo
{
    class SemanticAnalyzer
    {
        public static bool error = false;
        public static string errorMsg = "";
        public static string prefixNotaMO = "";
        public static string prefixNotaCO = "";

        public static List<string[]> translationList = new List<string[]>();
        public static List<string[]> symbolTable = new List<string[]>();
        public static List<string> CODE = new List<string>();

        /// <summary>
        /// Builds a new two-element array per entry, so later edits to the source arrays don't
        /// reach translationList; shorter arrays throw.
        /// </summary>
        private static void copyTranslationList(List<string[]> list)
        {
            foreach (string[] s in list)
                translationList.Add(new string[] { s[0], s[1] });
        }

        public static void execute()
        {
            for(int x = 0; x < translationList.Count; x++)
            {
                // Equals makes the keyword match case-sensitive.
                if (translationList[x][0].Equals("print"))
                {
                    
                }
                else if(translationList[x][0].Equals("input"))
                {
                    
                }
            }
        }


    }
}

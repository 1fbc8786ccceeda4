/*
 * Builds CodeDOM trees: namespaces are attached to compile units, types to namespaces, and
 * ordinary or XML documentation comment lines to type members and to namespaces. The member region
 * and the namespace region match line for line and differ only in whose Comments collection they
 * fill. For each kind of comment, the StringBuilder overload splits text into lines and the
 * sequence and params overloads loop. All of them end in the single-string overload, which adds
 * one CodeCommentStatement. Every call appends, so the order of calls is the order in which the
 * comment lines are generated.
 */
using System;
using System.Collections.Generic;
using System.CodeDom;
using System.Text;

namespace Eltaro.Extensions.CodeDomExtensions
{
    public static class CodeDomExtensions
    {
        #region CodeCompileNamespace

        /// <summary>
        /// Namespaces collect in insertion order, which is the order a code generator visits them.
        /// </summary>
        public static void AddNamespace(this CodeCompileUnit ccu, CodeNamespace codeNamespace)
        {
            ccu.Namespaces.Add(codeNamespace);
        }

        public static void AddType(this CodeNamespace codeNamespace, CodeTypeDeclaration ctd)
        {
            codeNamespace.Types.Add(ctd);
        }

        #endregion

        #region CodeTypeMember

        /// <summary>
        /// Adds one non-documentation comment line, which the C# generator writes with //.
        /// </summary>
        public static void AddComment(this CodeTypeMember ctm, string comment)
        {
            ctm.Comments.Add(new CodeCommentStatement(comment));
        }

        /// <summary>
        /// Splits only on Environment.NewLine and drops empty entries: on Windows "a\r\n\r\nb"
        /// gives two comments, a and b, while "a\nb" stays a single entry.
        /// </summary>
        public static void AddComment(this CodeTypeMember ctm, StringBuilder comments)
        {
            AddComment(ctm, comments.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Each string becomes its own comment line, in the sequence's order.
        /// </summary>
        public static void AddComment(this CodeTypeMember ctm, IEnumerable<string> comments)
        {
            foreach (var comment in comments)
                AddComment(ctm, comment);
        }

        /// <summary>
        /// The cast sends the call to the IEnumerable overload; without it, overload resolution
        /// would pick this params method again and recurse endlessly.
        /// </summary>
        public static void AddComment(this CodeTypeMember ctm, params string[] comments)
            => AddComment(ctm, (IEnumerable<string>)comments);

        /// <summary>
        /// The true flag makes a documentation comment, which the C# generator writes with ///.
        /// </summary>
        public static void AddDocComment(this CodeTypeMember ctm, string comment)
        {
            ctm.Comments.Add(new CodeCommentStatement(comment, true));
        }

        public static void AddDocComment(this CodeTypeMember ctm, StringBuilder comments)
        {
            AddDocComment(ctm, comments.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }

        public static void AddDocComment(this CodeTypeMember ctm, IEnumerable<string> comments)
        {
            foreach (var comment in comments)
                AddDocComment(ctm, comment);
        }

        public static void AddDocComment(this CodeTypeMember ctm, params string[] comments)
            => AddDocComment(ctm, (IEnumerable<string>)comments);

        /// <summary>
        /// Wraps the lines between an opening and a closing summary line, so two text lines produce
        /// four doc comment lines.
        /// </summary>
        public static void AddDocSummaryComment(this CodeTypeMember ctm, IEnumerable<string> comments)
        {
            AddDocComment(ctm, "<summary>");
            AddDocComment(ctm, comments);
            AddDocComment(ctm, "</summary>");
        }

        public static void AddDocSummaryComment(this CodeTypeMember ctm, StringBuilder comments)
        {
            AddDocComment(ctm, "<summary>");
            AddDocComment(ctm, comments);
            AddDocComment(ctm, "</summary>");
        }

        /// <summary>
        /// The string goes in as one comment statement without splitting, so any newline inside it
        /// stays inside that single entry.
        /// </summary>
        public static void AddDocSummaryComment(this CodeTypeMember ctm, string comments)
        {
            AddDocComment(ctm, "<summary>");
            AddDocComment(ctm, comments);
            AddDocComment(ctm, "</summary>");
        }

        /// <summary>
        /// The text is concatenated without XML escaping, so a &lt; or &amp; in it lands in the
        /// generated XML as is.
        /// </summary>
        public static void AddDocValueComment(this CodeTypeMember ctm, string comments)
        {
            AddDocComment(ctm, "<value>" + comments + "</value>");
        }

        public static void AddDocReturnsComment(this CodeTypeMember ctm, string comments)
        {
            AddDocComment(ctm, "<returns>" + comments + "</returns>");
        }

        /// <summary>
        /// For paramName "count" and text "Number of items", this emits one doc line holding a
        /// param element named count around that text.
        /// </summary>
        public static void AddDocParamComment(this CodeTypeMember ctm, string paramName, string paramComments)
        {
            AddDocComment(ctm, "<param name=\"" + paramName + "\">" + paramComments + "</param>");
        }

        #endregion

        #region CodeNamespace

        /// <summary>
        /// Behaves the same as the CodeTypeMember overloads above, applied to the namespace's own
        /// Comments collection.
        /// </summary>
        public static void AddComment(this CodeNamespace ctm, string comment)
        {
            ctm.Comments.Add(new CodeCommentStatement(comment));
        }

        public static void AddComment(this CodeNamespace ctm, StringBuilder comments)
        {
            AddComment(ctm, comments.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }

        public static void AddComment(this CodeNamespace ctm, IEnumerable<string> comments)
        {
            foreach (var comment in comments)
                AddComment(ctm, comment);
        }

        /// <summary>
        /// The cast is needed here for the same reason as in the member version.
        /// </summary>
        public static void AddComment(this CodeNamespace ctm, params string[] comments)
            => AddComment(ctm, (IEnumerable<string>)comments);

        public static void AddDocComment(this CodeNamespace ctm, string comment)
        {
            ctm.Comments.Add(new CodeCommentStatement(comment, true));
        }

        public static void AddDocComment(this CodeNamespace ctm, StringBuilder comments)
        {
            AddDocComment(ctm, comments.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }

        public static void AddDocComment(this CodeNamespace ctm, IEnumerable<string> comments)
        {
            foreach (var comment in comments)
                AddDocComment(ctm, comment);
        }

        public static void AddDocComment(this CodeNamespace ctm, params string[] comments)
            => AddDocComment(ctm, (IEnumerable<string>)comments);

        public static void AddDocSummaryComment(this CodeNamespace ctm, IEnumerable<string> comments)
        {
            AddDocComment(ctm, "<summary>");
            AddDocComment(ctm, comments);
            AddDocComment(ctm, "</summary>");
        }

        public static void AddDocSummaryComment(this CodeNamespace ctm, StringBuilder comments)
        {
            AddDocComment(ctm, "<summary>");
            AddDocComment(ctm, comments);
            AddDocComment(ctm, "</summary>");
        }

        public static void AddDocSummaryComment(this CodeNamespace ctm, string comments)
        {
            AddDocComment(ctm, "<summary>");
            AddDocComment(ctm, comments);
            AddDocComment(ctm, "</summary>");
        }

        public static void AddDocValueComment(this CodeNamespace ctm, string comments)
        {
            AddDocComment(ctm, "<value>" + comments + "</value>");
        }

        public static void AddDocReturnsComment(this CodeNamespace ctm, string comments)
        {
            AddDocComment(ctm, "<returns>" + comments + "</returns>");
        }

        public static void AddDocParamComment(this CodeNamespace ctm, string paramName, string paramComments)
        {
            AddDocComment(ctm, "<param name=\"" + paramName + "\">" + paramComments + "</param>");
        }

        #endregion
    }
}

/*
 * Tests the CodeDom extensions that attach namespaces, types and comments. A helper splits a
 * member's or namespace's comment statements into plain texts or doc-comment texts. Each test then
 * compares those texts, in order, with what the extensions should have appended.
 */
using System.CodeDom;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Eltaro.Extensions.CodeDomExtensions;
using Xunit;

namespace Eltaro.Tests
{
    public class CodeDomTests
    {
        /// <summary>
        /// Keeps the order of the collection, so the assertions also check the order in which the
        /// extensions appended lines.
        /// </summary>
        private static string[] Lines(CodeCommentStatementCollection comments, bool docComment)
        {
            return comments.Cast<CodeCommentStatement>()
                .Where(statement => statement.Comment.DocComment == docComment)
                .Select(statement => statement.Comment.Text)
                .ToArray();
        }

        [Fact]
        public void NamespaceIntoUnitAndTypeIntoNamespace()
        {
            var unit = new CodeCompileUnit();
            var codeNamespace = new CodeNamespace("Generated");
            var type = new CodeTypeDeclaration("Sample");
            unit.AddNamespace(codeNamespace);
            codeNamespace.AddType(type);

            Assert.Same(codeNamespace, unit.Namespaces[0]);
            Assert.Same(type, codeNamespace.Types[0]);
        }

        [Fact]
        public void MemberComments()
        {
            var member = new CodeMemberProperty();
            member.AddComment("plain");
            // The expected "one", "two" shows that the builder's text is split at line ends and
            // that the blank line in the middle adds no comment.
            member.AddComment(new StringBuilder().AppendLine("one").AppendLine().AppendLine("two"));
            member.AddDocSummaryComment("Summary");
            member.AddDocValueComment("the value");
            member.AddDocReturnsComment("the result");

            Assert.Equal(new[] { "plain", "one", "two" }, Lines(member.Comments, false));
            // A summary becomes three doc lines: the opening tag, the text and the closing tag.
            // Value and returns each stay on one line.
            Assert.Equal(new[] { "<summary>", "Summary", "</summary>", "<value>the value</value>", "<returns>the result</returns>" }, Lines(member.Comments, true));
        }

        [Fact]
        public void MemberParamCommentIsWellFormed()
        {
            var method = new CodeMemberMethod { Name = "Double" };
            method.AddDocSummaryComment("Doubles x");
            method.AddDocParamComment("x", "the value");
            method.AddDocReturnsComment("twice x");

            string[] lines = Lines(method.Comments, true);
            // Index 3 is the first line after the three summary lines.
            Assert.Equal("<param name=\"x\">the value</param>", lines[3]);
            // Joining the doc lines inside a wrapper and parsing them checks that the param line
            // is well-formed XML and that its name attribute survives.
            Assert.Equal("x", (string)XElement.Parse("<doc>" + string.Concat(lines) + "</doc>").Element("param").Attribute("name"));
        }

        [Fact]
        public void NamespaceComments()
        {
            var codeNamespace = new CodeNamespace("Generated");
            codeNamespace.AddComment("plain");
            codeNamespace.AddComment(new StringBuilder().AppendLine("one").AppendLine("two"));
            // With the array overload, each entry becomes its own line between the summary tags,
            // as the assertion below expects.
            codeNamespace.AddDocSummaryComment(new[] { "first", "second" });
            codeNamespace.AddDocValueComment("the value");
            codeNamespace.AddDocReturnsComment("the result");
            codeNamespace.AddDocParamComment("x", "the value");

            Assert.Equal(new[] { "plain", "one", "two" }, Lines(codeNamespace.Comments, false));
            // A namespace takes the same doc-comment helpers as a member, with the same line
            // layout.
            Assert.Equal(new[] { "<summary>", "first", "second", "</summary>", "<value>the value</value>", "<returns>the result</returns>", "<param name=\"x\">the value</param>" }, Lines(codeNamespace.Comments, true));
        }
    }
}

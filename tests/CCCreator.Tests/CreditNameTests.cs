/*
 * Checks that the two CreditName classes split a full name into first, middle and last names the
 * same way, and that they build the lower-case parsed name and read it back. Each case goes
 * through dynamic, so one loop drives both classes by member name. Setting name is expected to
 * fill firstname, middlename and lastname, and parsedname is both written and read.
 */
using Xunit;

namespace CCCreator.Tests
{
    /// <summary>The name rules, each checked on both CreditName classes.</summary>
    public class CreditNameTests
    {
        private static readonly System.Func<dynamic>[] Classes = { () => new CCCGui.CreditName(), () => new SubPlugin.CreditName() };

        private static void AssertSplits(string name, string first, string middle, string last)
        {
            foreach (var make in Classes)
            {
                dynamic credit = make();
                credit.name = name;
                Assert.Equal(new[] { first, middle, last }, new string[] { credit.firstname, credit.middlename, credit.lastname });
            }
        }

        /// <summary>
        /// Particles are expected to match only in lower or title case: "DE" in "Pedro DE Souza
        /// Lima" is taken as an ordinary middle word, and two or more middle words are joined with
        /// underscores.
        /// </summary>
        [Theory]
        [InlineData("Dick Van Dyke", "Dick", "", "Van Dyke")]
        [InlineData("Dick van Dyke", "Dick", "", "van Dyke")]
        [InlineData("Maria de la Cruz", "Maria", "", "de la Cruz")]
        [InlineData("Pedro DE Souza Lima", "Pedro", "DE_Souza", "Lima")]
        public void ParticlesStayWithTheFollowingWord(string name, string first, string middle, string last) { AssertSplits(name, first, middle, last); }

        [Theory]
        [InlineData("Ian Mc Kay", "Ian", "", "McKay")]
        [InlineData("Angus mac Donald", "Angus", "", "macDonald")]
        public void McAndMacJoinTheNextWord(string name, string first, string middle, string last) { AssertSplits(name, first, middle, last); }

        [Theory]
        [InlineData("John Smith Jr", "John", "", "Smith Jr")]
        [InlineData("Mary Ann Jones", "Mary", "Ann", "Jones")]
        [InlineData("Otto Hahn III", "Otto", "", "Hahn III")]
        public void ASuffixStaysWithTheLastName(string name, string first, string middle, string last) { AssertSplits(name, first, middle, last); }

        /// <summary>
        /// "Smith, John" is expected as two plain words, so a comma does not put the last name
        /// first.
        /// </summary>
        [Theory]
        [InlineData("Anna Maria Luisa Rossi", "Anna", "Maria_Luisa", "Rossi")]
        [InlineData("A B C D Jr", "A", "B_C", "D Jr")]
        [InlineData("Smith, John", "Smith", "", "John")]
        [InlineData("Cher", "Cher", "", "")]
        public void MoreOrFewerWords(string name, string first, string middle, string last) { AssertSplits(name, first, middle, last); }

        [Fact]
        public void ParsedNameIsBuiltAndReadBack()
        {
            foreach (var make in Classes)
            {
                dynamic credit = make();
                credit.name = "Mary Ann Jones";
                credit.by = 1960;
                Assert.Equal("jones_mary_ann_1960", credit.parsedname);

                // With by left at 0 the expected parsed name has no year, and the three words
                // given as firstname come out in the order last_first_middle.
                credit = make();
                credit.firstname = "John Paul Jones";
                Assert.Equal("jones_john_paul", credit.parsedname);

                credit = make();
                credit.parsedname = "smith_john__1950";
                Assert.Equal(new object[] { "john", "", "smith", 1950 }, new object[] { credit.firstname, credit.middlename, credit.lastname, credit.by });

                // "lee_ann_b_x" is expected to set the three names but keep by at 1950, since x is
                // no number; "two_parts", which has too few parts, is expected to change nothing.
                credit.parsedname = "lee_ann_b_x";
                credit.parsedname = "two_parts";
                Assert.Equal(new object[] { "ann", "b", "lee", 1950 }, new object[] { credit.firstname, credit.middlename, credit.lastname, credit.by });
            }
        }
    }
}

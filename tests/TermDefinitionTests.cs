/*
 * Checks that a TermDefinition keeps its value and default flag and reports language 1033 when
 * none is set.
 */
using SPTaxonomyClient.Taxonomy;
using Xunit;

public class TermDefinitionTests
{
    [Fact]
    public void KeepsTextAndDefaultFlagInEnglish()
    {
        var term = new TermDefinition { Value = "Contract", IsDefaultForLanguage = true };
        Assert.Equal("Contract", term.Value);
        Assert.True(term.IsDefaultForLanguage);
        Assert.Equal(1033, term.Language);
    }
}

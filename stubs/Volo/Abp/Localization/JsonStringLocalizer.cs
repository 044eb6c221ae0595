// Stand-in for ABP (Volo.Abp).
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.Extensions.Localization;

namespace Volo.Abp.Localization;

public class JsonStringLocalizer : IStringLocalizer
{
    private readonly Dictionary<string, string> _texts;

    public JsonStringLocalizer(Type resourceType)
    {
        using var stream = resourceType.Assembly.GetManifestResourceStream(resourceType.FullName + ".json");
        _texts = JsonNode.Parse(stream)!["texts"].Deserialize<Dictionary<string, string>>();
    }

    public LocalizedString this[string name] => new(name, _texts.GetValueOrDefault(name, name), !_texts.ContainsKey(name));

    public LocalizedString this[string name, params object[] arguments] => new(name, string.Format(this[name].Value, arguments), !_texts.ContainsKey(name));

    public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) => _texts.Select(text => new LocalizedString(text.Key, text.Value));
}

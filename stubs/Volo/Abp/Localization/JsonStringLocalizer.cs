// Stand-in for ABP (Volo.Abp).
using System.Text.Json;
using Microsoft.Extensions.Localization;

namespace Volo.Abp.Localization;

public class JsonStringLocalizer : IStringLocalizer
{
    private readonly Dictionary<string, string> _texts;

    public JsonStringLocalizer(Type resourceType)
    {
        using var stream = resourceType.Assembly.GetManifestResourceStream(resourceType.FullName + ".json");
        _texts = JsonSerializer.Deserialize<Dictionary<string, string>>(stream);
    }

    public LocalizedString this[string name] => new(name, _texts.GetValueOrDefault(name, name), !_texts.ContainsKey(name));

    public LocalizedString this[string name, params object[] arguments] => new(name, string.Format(this[name], arguments), this[name].ResourceNotFound);

    public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) => _texts.Keys.Select(name => this[name]);
}

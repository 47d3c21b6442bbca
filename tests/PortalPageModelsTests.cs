/*
 * Checks the data annotations on PortalPageTemplateDetailModel through the standard validator.
 */
using System.ComponentModel.DataAnnotations;
using GALREVAN.Framework.Entities;
using GALREVAN.PortalMng.Business.Models;

namespace GALREVAN.PortalMng.Business.Tests;

public class PortalPageModelsTests
{
    /// <summary>
    /// The last argument true makes the validator check every property's attributes, not only
    /// required ones.
    /// </summary>
    private static bool IsValid(object model) =>
        Validator.TryValidateObject(model, new ValidationContext(model), new List<ValidationResult>(), true);

    [Fact]
    public void TemplateDetailValidatesItsLabelList()
    {
        var model = new PortalPageTemplateDetailModel { Code = "home", LabelsObjs = [new LabelsObj()] };
        Assert.True(IsValid(model));
        model.LabelsObjs = Enumerable.Range(0, 51).Select(_ => new LabelsObj()).ToList();
        Assert.False(IsValid(model));
    }
}

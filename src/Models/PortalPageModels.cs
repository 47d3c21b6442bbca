/*
 * Data-transfer models for portal pages: SEO fields, template details, the layout a template uses
 * and the modules placed on it. Each model implements framework entity interfaces, so shared code
 * can handle them by capability, such as having an Id or a Code. The DataAnnotations attributes
 * set the validation limits on incoming values.
 */
using GALREVAN.Framework.Entities;
using GALREVAN.Framework.Entities.Interfaces;
using GALREVAN.WidgetMng.Entities;
using GALREVAN.WidgetMng.Entities.Interfaces;
using GALREVAN.WidgetMng.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace GALREVAN.PortalMng.Business.Models
{
    /// <summary>
    /// Carries only the four SEO strings, all nullable, so a request may set any subset of them.
    /// </summary>
    public class PortalPageSeoRequestModel : ISeoEntity
    {
        public string? SeoUri { get; set; }
        public string? SeoTitle { get; set; }
        public string? SeoDescription { get; set; }
        public string? SeoKeywords { get; set; }
    }
    /// <summary>
    /// Adds only Id to the request fields, so a response returns the same SEO data together with
    /// its key.
    /// </summary>
    public class PortalPageSeoResponseModel : PortalPageSeoRequestModel, IIdEntity
    {
        public Guid Id { get; set; }
    }
    public class PortalPageTemplateDetailModel : IIdEntity, ICodeEntity, INameEntity, ITitleEntity, IDescriptionEntity, IImageEntity, IOrderEntity, ILabelObjectsEntity
    {
        public Guid Id { get; set; }
        /// <summary>
        /// Code is the only required field. StringLength caps every string at 500 characters except
        /// Description, which allows 2000.
        /// </summary>
        [Required]
        [StringLength(500)]
        public string Code { get; set; }
        [StringLength(500)]
        public string? Name { get; set; }
        [StringLength(500)]
        public string? Title { get; set; }
        [StringLength(2000)]
        public string? Description { get; set; }
        [StringLength(500)]
        public string? ImageUrl { get; set; }
        /// <summary>
        /// Nullable, so a template need not take part in ordering.
        /// </summary>
        public int? Order { get; set; }
        /// <summary>
        /// At most 50 labels.
        /// </summary>
        [MaxLength(50)]
        public List<LabelsObj>? LabelsObjs { get; set; }
    }
    /// <summary>
    /// Carries the chosen PageLayout's id, code, name, path, content and pane names next to the
    /// template's own Id.
    /// </summary>
    public class PortalPageTemplateLayoutModel : IIdEntity, IPageLayout
    {
        public Guid Id { get; set; }
        /// <summary>
        /// PageLayout Id.
        /// </summary>
        public Guid LayoutId { get; set; }
        /// <summary>
        /// PageLayout Code.
        /// </summary>
        public string LayoutCode { get; set; }
        /// <summary>
        /// PageLayout Name.
        /// </summary>
        public string LayoutName { get; set; }
        /// <summary>
        /// PageLayout Path.
        /// </summary>
        public string LayoutPath { get; set; }
        /// <summary>
        /// PageLayout Content.
        /// </summary>
        public string? LayoutContent { get; set; }
        /// <summary>
        /// PageLayout Panes List.
        /// </summary>
        public List<string>? LayoutPanes { get; set; }
    }
    /// <summary>
    /// Pairs a template Id with the PageModuleInfo entries placed on it.
    /// </summary>
    public class PortalPageTemplateModuleModel : IIdEntity
    {
        public Guid Id { get; set; }
        public List<PageModuleInfo>? PageModulesInfo { get; set; }
    }
}

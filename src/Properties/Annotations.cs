using System;

// ReSharper disable once CheckNamespace
namespace OceanView.Properties
{
    /// <summary>
    /// Indicates that marked element should be localized or not.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited=true)]
    public sealed class LocalizationRequiredAttribute : Attribute
    {
        /// <summary>
        /// With no argument, localization counts as required.
        /// </summary>
        public LocalizationRequiredAttribute() : this(true)
        {
        }

        public LocalizationRequiredAttribute(bool required)
        {
            Required = required;
        }

        [UsedImplicitly]
        public bool Required { get; private set; }

        // ReSharper disable once ArrangeRedundantParentheses
        // ReSharper disable once MergeConditionalExpression
        public override bool Equals(object obj)
        {
            // Two instances are equal only when both are this attribute with the same Required
            // value.
            var attribute = obj as LocalizationRequiredAttribute;
            return attribute != null && attribute.Required == Required;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
    /// <summary>
    /// Indicates that the marked method is a string formatting method, i.e. 'printf'(C), 'MessageFormat'(Java).
    /// When applied to a method, the target parameter name should be specified.
    /// </summary>
    /// <example><code>
    /// [StringFormatMethod("format")]
    /// void PrintCoordinates(byte x, byte y, string format, params object[] args)
    /// </code>
    /// </example>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false, Inherited = true)]
    public sealed class StringFormatMethodAttribute : Attribute
    {
        /// <summary>
        /// Names the parameter that carries the format string, so tools can check its arguments
        /// against the format.
        /// </summary>
        public StringFormatMethodAttribute([NotNull] string formatParameterName)
        {
            FormatParameterName = formatParameterName;
        }

        [UsedImplicitly]
        public string FormatParameterName { get; private set; }
    }

    /// <summary>
    /// Indicates that parameter is as invoker name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public sealed class InvokerParameterNameAttribute : Attribute
    {
    }

    /// <summary>
    /// Marked with itself, so any class carrying BaseTypeRequired is expected to derive from
    /// Attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    [BaseTypeRequired(typeof(Attribute))] 
    public sealed class BaseTypeRequiredAttribute : Attribute
    {
        public BaseTypeRequiredAttribute([NotNull] Type baseType)
        {
            // A single type is wrapped in an array so the property has the same shape as with
            // several types.
            BaseTypes = new[] {baseType};
        }

        public Type[] BaseTypes { get; private set; }
    }

    /// <summary>
    /// Indicates that the decorated symbol is public API
    /// </summary>
    [MeansImplicitUse]
    public sealed class PublicAPIAttribute : Attribute
    {
        public PublicAPIAttribute()
        {
        }

        /// <summary>
        /// The comment is for readers only and is not stored.
        /// </summary>
        public PublicAPIAttribute([NotNull] string comment)
        {
        }
    }

    /// <summary>
    /// Tells code analysis that the delegate or enumerable argument is used during the call and is
    /// not kept afterwards.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, Inherited = true)]
    public sealed class InstantHandleAttribute : Attribute
    {
        public InstantHandleAttribute()
        {
        }
    }

    /// <summary>
    /// Indicates that the marked method invocation has no effect, so writing result 
    /// of such invocation to variable will mean that you forgot to assaign something.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = true)]
    public sealed class PureAttribute : Attribute
    {
        public PureAttribute()
        {
        }
    }

    //ASP.NET MVC attributes
    // ReSharper disable MemberCanBePrivate.Global

    /// <summary>
    /// ASP.NET MVC attribute. If applied to a parameter, indicates that the parameter is an MVC 
    /// master name. Use this attribute for custom wrappers similarly to
    /// <c>System.Web.Mvc.Controller.View(String, String)</c>
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcMasterAttribute : Attribute
    {
        public AspMvcMasterAttribute()
        {
        }
    }

    /// <summary>
    /// ASP.NET MVC attribute. If applied to a parameter, indicates that the parameter is an MVC model type. Use this attribute
    /// for custom wrappers similarly to <c>System.Web.Mvc.Controller.View(String, Object)</c>
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcModelTypeAttribute : Attribute
    {
        public AspMvcModelTypeAttribute()
        {
        }
    }

    /// <summary>
    /// ASP.NET MVC attribute. If applied to a parameter, indicates that the parameter is an MVC partial view name. Use this attribute for
    /// custom wrappers similarly to <c>System.Web.Mvc.Html.RenderPartialExtensions.RenderPartial(HtmlHelper, String)</c>
    /// </summary>
    /// 
    // ReSharper restore MemberCanBePrivate.Global

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcPartialViewAttribute : PathReferenceAttribute
    {
        public AspMvcPartialViewAttribute()
        {
        }
    }

    /// <summary>
    /// ASP.NET MVC attribute. Allows disabling all inspections for MVC views within a class or a method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class AspMvcSupressViewErrorAttribute : Attribute
    {
        public AspMvcSupressViewErrorAttribute()
        {
        }
    }

    /// <summary>
    /// ASP.NET MVC attribute. Indicates, that parameter is an MVC display template name. Use this attribute for custom wrappers
    /// similarly to System.Web.Mvc.Html.DisplayExtensions.DisplayForModel(HtmlHelper, String)
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcDisplayTemplateAttribute : Attribute
    {
        public AspMvcDisplayTemplateAttribute()
        {
        }
    }

    /// <summary>
    /// ASP.NET MVC attribute. Indicates, that parameter is an MVC editor template name. Use this attribute for custom wrappers
    /// similarly to System.Web.Mvc.Html.EditorExtensions.EditorForModel(HtmlHelper, String)
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcEditorTemplateAttribute : Attribute
    {
        public AspMvcEditorTemplateAttribute()
        {
        }
    }

    /// <summary>
    /// ASP.NET MVC attribute. If applied to a parameter, indicates that the parameter is an MVC view. Use this attribute for
    /// custom wrappers similarly to System.Web.Mvc.Controller.View(Object)
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcViewAttribute : PathReferenceAttribute
    {
        public AspMvcViewAttribute()
        {
        }
    }

    /// <summary>
    /// ASP.NET MVC attribute. Indicates that a parameter is an MVC action. If applied to a method, the MVC action name is calculated
    /// implicitly from the context. Use this attribute for custom wrappers similarly to 
    /// System.Web.Mvc.Html.RenderPartialExtensions.RenderAction(HtmlHelper, String)
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public sealed class AspMvcActionSelectorAttribute : Attribute
    {
        public AspMvcActionSelectorAttribute()
        {
        }
    }
    /// <summary>
    /// Marks a method or parameter whose string names a Razor section.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter, Inherited = true)]
    public sealed class RazorSectionAttribute : Attribute
    {
        public RazorSectionAttribute()
        {
        }
    }

    /// <summary>
    /// Indicates that the value of the marked element could never be <c>null</c>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Delegate | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class NotNullAttribute : Attribute
    {
    }

    /// <summary>
    /// Indicates that the marked symbol is used implicitly (e.g. via reflection), so it is not reported as unused.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public sealed class UsedImplicitlyAttribute : Attribute
    {
    }

    /// <summary>
    /// Should be used on attributes and causes the marked symbol to be treated as used implicitly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class MeansImplicitUseAttribute : Attribute
    {
    }

    /// <summary>
    /// Indicates that the method is used to notify that some property value changed (INotifyPropertyChanged).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }

    /// <summary>
    /// Indicates that a parameter is a path to a file or a folder within a web project.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class PathReferenceAttribute : Attribute
    {
    }
}

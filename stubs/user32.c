/* Stand-in for Windows' user32.dll under Mono: SetParent hands the call on to Mono's own
   Windows Forms driver, System.Windows.Forms.XplatUI, through Mono's embedding API. */
#include <stdint.h>
#include <mono/metadata/appdomain.h>
#include <mono/metadata/assembly.h>
#include <mono/metadata/debug-helpers.h>

static MonoObject *InvokeXplatUI(const char *name, void **args)
{
    MonoImageOpenStatus status;
    MonoAssembly *assembly = mono_assembly_load_with_partial_name("System.Windows.Forms", &status);
    MonoMethodDesc *desc = mono_method_desc_new(name, 1);
    MonoMethod *method = mono_method_desc_search_in_image(desc, mono_assembly_get_image(assembly));
    mono_method_desc_free(desc);
    return mono_runtime_invoke(method, NULL, args, NULL);
}

int SetParent(int child, int parent)
{
    intptr_t handle = child, newParent = parent;
    mono_bool withOwner = 0;
    void *getArgs[] = { &handle, &withOwner }, *setArgs[] = { &handle, &newParent };
    intptr_t oldParent = *(intptr_t *)mono_object_unbox(InvokeXplatUI("System.Windows.Forms.XplatUI:GetParent(intptr,bool)", getArgs));
    InvokeXplatUI("System.Windows.Forms.XplatUI:SetParent(intptr,intptr)", setArgs);
    return (int)oldParent;
}

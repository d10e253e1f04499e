/*
 * Callback type mapping a type and a suggested name to a string; System stores one in
 * VCLGetClassName.
 */
namespace Borland.Delphi {
    using System;
    
    public delegate string TVCLGetClassName(System.Type AType, string ASuggestedName);
}

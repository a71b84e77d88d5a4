// Lexer for VBA module code, as the callers pass it: the module text with its Attribute lines removed.
// Keywords are case-insensitive; token text keeps the spelling of the source. Lines are the 1-based
// line numbers of the text passed in (line continuations are hidden, not removed).
// Comments are default-channel tokens (' or Rem, then the rest of the line verbatim), so the parser
// keeps them in the tree. Whitespace and line continuations are hidden.
lexer grammar VBALexer;

options { caseInsensitive = true; }

@members {
    // A type-declaration character (Name$, x%, y&, z!, d#, c@) is written right after the name it types;
    // the same characters written after a space are operators (& concatenation, # file number).
    // rs!Field and rs![Field Name]: there the ! is a dictionary access, not a type character.
    // Checked once the character is read (the predicate ends the rule, so the lexer's other tokens stay cached).
    private bool IsTypeHint()
    {
        int hint = InputStream.LA(-1);
        return IsWordCharacter(InputStream.LA(-2))
            && (hint != '!' || !(IsWordCharacter(InputStream.LA(1)) || InputStream.LA(1) == '['));
    }

    private static bool IsWordCharacter(int c)
    {
        return c > 0 && (c == '_' || char.IsLetterOrDigit((char)c));
    }
}

// Conditional compilation lines (#If VBA7 Then, #Else, #End If, #Const) are hidden: both branches are parsed.
CONDITIONAL_COMPILATION
    : '#' [ \t]* ( ( 'if' | 'elseif' | 'const' ) [ \t] | 'else' | 'end' [ \t]* 'if' ) ~[\r\n]* -> channel(HIDDEN)
    ;

LINE_CONTINUATION : [ \t\u00A0]+ '_' [ \t\u00A0]* ( '\r'? '\n' | '\r' ) -> channel(HIDDEN) ;
WS                : [ \t\u00A0\u000C]+ -> channel(HIDDEN) ;
NEWLINE           : '\r'? '\n' | '\r' ;

SINGLEQUOTE       : '\'' -> pushMode(COMMENT_MODE) ;
REM               : 'rem' -> pushMode(COMMENT_MODE) ;

STRINGLITERAL     : '"' ( ~["\r\n] | '""' )* '"' ;
DATELITERAL       : '#' [ \t]* DATE_VALUE [ \t]* '#' ;
HEXLITERAL        : '&h' [0-9a-f]+ [%&]? ;
OCTLITERAL        : '&o' [0-7]+ [%&]? ;
NUMBERLITERAL     : ( DIGITS ( '.' DIGITS? )? | '.' DIGITS ) ( [ed] [+-]? DIGITS )? [%&!#@]? ;
GUIDLITERAL       : '{' [0-9a-f]+ ( '-' [0-9a-f]+ )+ '}' ;

// Procedure and block ends are single tokens, so End alone (the End statement) is never confused with them.
END_SUB           : 'end' [ \t]+ 'sub' ;
END_FUNCTION      : 'end' [ \t]+ 'function' ;
END_PROPERTY      : 'end' [ \t]+ 'property' ;
END_IF            : 'end' [ \t]+ 'if' | 'endif' ;
END_SELECT        : 'end' [ \t]+ 'select' ;
END_WITH          : 'end' [ \t]+ 'with' ;
END_TYPE          : 'end' [ \t]+ 'type' ;
END_ENUM          : 'end' [ \t]+ 'enum' ;
PROPERTY_GET      : 'property' [ \t]+ 'get' ;
PROPERTY_LET      : 'property' [ \t]+ 'let' ;
PROPERTY_SET      : 'property' [ \t]+ 'set' ;
LINE_INPUT        : 'line' [ \t]+ 'input' ;

ACCESS       : 'access' ;
ADDRESSOF    : 'addressof' ;
ALIAS        : 'alias' ;
AND          : 'and' ;
ANY          : 'any' ;
APPEND       : 'append' ;
AS           : 'as' ;
ATTRIBUTE    : 'attribute' ;
BASE         : 'base' ;
BEGIN        : 'begin' ;
BINARY       : 'binary' ;
BOOLEAN      : 'boolean' ;
BYREF        : 'byref' ;
BYTE         : 'byte' ;
BYVAL        : 'byval' ;
CALL         : 'call' ;
CASE         : 'case' ;
CIRCLE       : 'circle' ;
CLASS        : 'class' ;
CLOSE        : 'close' ;
COMPARE      : 'compare' ;
CONST        : 'const' ;
CURRENCY     : 'currency' ;
DATABASE     : 'database' ;
DATE         : 'date' ;
DECIMAL      : 'decimal' ;
DECLARE      : 'declare' ;
DEFBOOL      : 'defbool' ;
DEFBYTE      : 'defbyte' ;
DEFCUR       : 'defcur' ;
DEFDATE      : 'defdate' ;
DEFDBL       : 'defdbl' ;
DEFINT       : 'defint' ;
DEFLNG       : 'deflng' ;
DEFLNGLNG    : 'deflnglng' ;
DEFLNGPTR    : 'deflngptr' ;
DEFOBJ       : 'defobj' ;
DEFSNG       : 'defsng' ;
DEFSTR       : 'defstr' ;
DEFVAR       : 'defvar' ;
DIM          : 'dim' ;
DO           : 'do' ;
DOUBLE       : 'double' ;
EACH         : 'each' ;
ELSE         : 'else' ;
ELSEIF       : 'elseif' ;
EMPTYKEYWORD : 'empty' ;
END          : 'end' ;
ENUM         : 'enum' ;
EQV          : 'eqv' ;
ERASE        : 'erase' ;
ERROR        : 'error' ;
EVENT        : 'event' ;
EXIT         : 'exit' ;
EXPLICIT     : 'explicit' ;
FALSE        : 'false' ;
FOR          : 'for' ;
FRIEND       : 'friend' ;
FUNCTION     : 'function' ;
GET          : 'get' ;
GLOBAL       : 'global' ;
GOSUB        : 'gosub' ;
GOTO         : 'goto' ;
IF           : 'if' ;
IMP          : 'imp' ;
IMPLEMENTS   : 'implements' ;
IN           : 'in' ;
INPUT        : 'input' ;
INTEGER      : 'integer' ;
IS           : 'is' ;
LEN          : 'len' ;
LET          : 'let' ;
LIB          : 'lib' ;
LIKE         : 'like' ;
LINE         : 'line' ;
LOCAL        : 'local' ;
LOCK         : 'lock' ;
LONG         : 'long' ;
LONGLONG     : 'longlong' ;
LONGPTR      : 'longptr' ;
LOOP         : 'loop' ;
LSET         : 'lset' ;
ME           : 'me' ;
MID          : 'mid' ;
MIDB         : 'midb' ;
MOD          : 'mod' ;
MODULE       : 'module' ;
NAME         : 'name' ;
NEW          : 'new' ;
NEXT         : 'next' ;
NOT          : 'not' ;
NOTHING      : 'nothing' ;
NULL         : 'null' ;
OBJECT       : 'object' ;
ON           : 'on' ;
OPEN         : 'open' ;
OPTION       : 'option' ;
OPTIONAL     : 'optional' ;
OR           : 'or' ;
OUTPUT       : 'output' ;
PARAMARRAY   : 'paramarray' ;
PRESERVE     : 'preserve' ;
PRINT        : 'print' ;
PRIVATE      : 'private' ;
PROPERTY     : 'property' ;
PSET         : 'pset' ;
PTRSAFE      : 'ptrsafe' ;
PUBLIC       : 'public' ;
PUT          : 'put' ;
RAISEEVENT   : 'raiseevent' ;
RANDOM       : 'random' ;
READ         : 'read' ;
REDIM        : 'redim' ;
RESET        : 'reset' ;
RESUME       : 'resume' ;
RETURN       : 'return' ;
RSET         : 'rset' ;
SCALE        : 'scale' ;
SEEK         : 'seek' ;
SELECT       : 'select' ;
SET          : 'set' ;
SHARED       : 'shared' ;
SINGLE       : 'single' ;
SPC          : 'spc' ;
STATIC       : 'static' ;
STEP         : 'step' ;
STOP         : 'stop' ;
STRING       : 'string' ;
SUB          : 'sub' ;
TAB          : 'tab' ;
TEXT         : 'text' ;
THEN         : 'then' ;
TO           : 'to' ;
TRUE         : 'true' ;
TYPE         : 'type' ;
TYPEOF       : 'typeof' ;
UNLOCK       : 'unlock' ;
UNTIL        : 'until' ;
VARIANT      : 'variant' ;
VERSION      : 'version' ;
WEND         : 'wend' ;
WHILE        : 'while' ;
WIDTH        : 'width' ;
WITH         : 'with' ;
WITHEVENTS   : 'withevents' ;
WRITE        : 'write' ;
XOR          : 'xor' ;

IDENTIFIER   : [\p{L}] [\p{L}\p{Nd}_]* ;

// [A1], [Sheet1!A1:B2], [My Name]: a bracketed (foreign) name; its text is kept whole.
L_SQUARE_BRACKET : '[' -> pushMode(FOREIGN_NAME_MODE) ;

TYPEHINT     : [%&#@$!] { IsTypeHint() }? ;

ASSIGN       : ':=' ;
LEQ          : '<=' ;
GEQ          : '>=' ;
NEQ          : '<>' ;
EQ           : '=' ;
LT           : '<' ;
GT           : '>' ;
PLUS         : '+' ;
MINUS        : '-' ;
MULT         : '*' ;
DIV          : '/' ;
INTDIV       : '\\' ;
POW          : '^' ;
AMPERSAND    : '&' ;
HASH         : '#' ;
EXCLAMATIONPOINT : '!' ;
DOLLAR       : '$' ;
AT_SIGN      : '@' ;
DOT          : '.' ;
COMMA        : ',' ;
SEMICOLON    : ';' ;
COLON        : ':' ;
LPAREN       : '(' ;
RPAREN       : ')' ;

// Any other character: handed to the parser, which reports it (the lexer itself never reports).
ERRORCHAR    : . ;

fragment DIGITS     : [0-9]+ ;
fragment DATE_VALUE : DATE_PART ( [ \t]+ TIME_PART )? | TIME_PART ;
fragment DATE_PART  : DIGITS [/\-] DIGITS ( [/\-] DIGITS )? ;
fragment TIME_PART  : DIGITS ':' DIGITS ( ':' DIGITS )? ( [ \t]* AM_PM )? | DIGITS [ \t]* AM_PM ;
fragment AM_PM      : 'am' | 'pm' | 'a' | 'p' ;

// The text of a comment up to the end of its line; a line continuation carries it onto the next line.
mode COMMENT_MODE;
COMMENT_TEXT    : ( ~[\r\n] | [ \t]+ '_' [ \t]* ( '\r'? '\n' | '\r' ) )+ ;
COMMENT_NEWLINE : ( '\r'? '\n' | '\r' ) -> type(NEWLINE), popMode ;

mode FOREIGN_NAME_MODE;
FOREIGN_TEXT     : ~[\]\r\n]+ ;
R_SQUARE_BRACKET : ']' -> popMode ;
FOREIGN_NEWLINE  : ( '\r'? '\n' | '\r' ) -> type(NEWLINE), popMode ;

// Lexer for the Power Query formula language (M), as Excel stores it in a workbook's queries.
// M is case-sensitive. Whitespace, line ends and both comment forms are kept off the default channel,
// so GetText() of a rule gives the formula text without them (e.g. "Excel.CurrentWorkbook()").
lexer grammar PowerQueryLexer;

WHITESPACE          : [\p{Zs}\t\u000B\u000C\uFEFF]+ -> channel(HIDDEN) ;
NEW_LINE            : ('\r\n' | [\r\n\u0085\u2028\u2029]) -> channel(HIDDEN) ;
DELIMITED_COMMENT   : '/*' .*? '*/' -> channel(HIDDEN) ;
SINGLE_LINE_COMMENT : '//' ~[\r\n\u0085\u2028\u2029]* -> channel(HIDDEN) ;

// Keywords. true, false and null are literals (see LITERAL).
AND       : 'and' ;
AS        : 'as' ;
CATCH     : 'catch' ;
EACH      : 'each' ;
ELSE      : 'else' ;
ERROR     : 'error' ;
IF        : 'if' ;
IN        : 'in' ;
IS        : 'is' ;
LET       : 'let' ;
META      : 'meta' ;
NOT       : 'not' ;
OR        : 'or' ;
OTHERWISE : 'otherwise' ;
SECTION   : 'section' ;
SHARED    : 'shared' ;
THEN      : 'then' ;
TRY       : 'try' ;
TYPE      : 'type' ;

// One token type for every literal kind, so that a literal expression always has its LITERAL().
// Text literals keep their quotes.
LITERAL
    : 'true'
    | 'false'
    | 'null'
    | NUMBER
    | '"' ( ~'"' | '""' )* '"'
    | '#!"' ( ~'"' | '""' )* '"'
    ;

// A name: a regular identifier, also dotted (Excel.CurrentWorkbook, Int64.Type: one token, as M reads it),
// a quoted identifier (#"Changed Type", with the delimiters), or one of the #-keywords that are
// called or used like names (#table(...), #date(...), #shared, #infinity, ...).
IDENTIFIER
    : REGULAR_IDENTIFIER ( '.' REGULAR_IDENTIFIER )*
    | '#"' ( ~'"' | '""' )* '"'
    | '#' ( 'binary' | 'date' | 'datetime' | 'datetimezone' | 'duration' | 'infinity' | 'nan' | 'sections' | 'shared' | 'table' | 'time' )
    ;

ELLIPSIS      : '...' ;
DOTDOT        : '..' ;
FAT_ARROW     : '=>' ;
LE            : '<=' ;
GE            : '>=' ;
NE            : '<>' ;
EQ            : '=' ;
LT            : '<' ;
GT            : '>' ;
PLUS          : '+' ;
MINUS         : '-' ;
STAR          : '*' ;
SLASH         : '/' ;
AMPERSAND     : '&' ;
LPAREN        : '(' ;
RPAREN        : ')' ;
LBRACKET      : '[' ;
RBRACKET      : ']' ;
LBRACE        : '{' ;
RBRACE        : '}' ;
COMMA         : ',' ;
SEMICOLON     : ';' ;
COALESCE      : '??' ;
QUESTION      : '?' ;
BANG          : '!' ;
AT            : '@' ;

// Any other character: handed to the parser, which reports it (the lexer itself never reports).
UNKNOWN_CHAR  : . ;

fragment NUMBER
    : '0' [xX] [0-9a-fA-F]+
    | DIGITS ( '.' DIGITS )? EXPONENT?
    | '.' DIGITS EXPONENT?
    ;
fragment DIGITS   : [0-9]+ ;
fragment EXPONENT : [eE] [+-]? DIGITS ;
fragment REGULAR_IDENTIFIER : ID_START ID_PART* ;
fragment ID_START : [\p{L}\p{Nl}_] ;
fragment ID_PART  : [\p{L}\p{Nl}\p{Nd}\p{Pc}\p{Mn}\p{Mc}\p{Cf}] ;

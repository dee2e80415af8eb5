-- Settings table read by IntegraControlPay.GetParametroValue: one row per platform URL.
-- The URLs point at the platform stand-in stubs/Plataforma on this machine.
CREATE TABLE IF NOT EXISTS "ParametrosConfig"
(
    "parametroKey" VARCHAR(100) PRIMARY KEY,
    "parametroValue" VARCHAR(500) NOT NULL
);

INSERT INTO "ParametrosConfig" ("parametroKey", "parametroValue") VALUES
    ('UrlLoginCP', 'http://localhost:8095/login'),
    ('UrlFormaPagamentoCP', 'http://localhost:8095/formapagamento'),
    ('UrlProdutoCP', 'http://localhost:8095/produto'),
    ('UrlVendaCP', 'http://localhost:8095/venda'),
    ('UrlCancelarVendaCP', 'http://localhost:8095/venda/cancelar'),
    ('UrlIntencaoVendaGetByFiltrosCP', 'http://localhost:8095/intencaovenda/filtros'),
    ('UrlGetPagamentosExternoCP', 'http://localhost:8095/pagamentoexterno'),
    ('UrlPedidoInsertCP', 'http://localhost:8095/pedido/insert'),
    ('UrlPedidoGetByIdCP', 'http://localhost:8095/pedido'),
    ('UrlPedidoGetByFiltrosCP', 'http://localhost:8095/pedido/filtros'),
    ('UrlPedidoCancelarCP', 'http://localhost:8095/pedido/cancelar')
ON CONFLICT ("parametroKey") DO NOTHING;
